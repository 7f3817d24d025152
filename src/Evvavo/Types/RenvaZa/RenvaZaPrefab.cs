/*
 * Builds the RenvaZa audio object with its network and audio components on one root, and registers
 * the sync and network parts on the descriptor.
 */
using Evvavo.Public;
using Unity.Netcode;
using UnityEngine;

namespace Evvavo.Types.RenvaZa
{
    /// <summary>
    /// The RenvaZa audio player's prefab: its clip is a blank placeholder of ten seconds.
    /// </summary>
    public static class RenvaZaPrefab
    {
        public static GameObject Create() => Prefab.Build(() =>
        {
            var root = new GameObject("RenvaZa", typeof(VarwinObjectDescriptor), typeof(NetworkObject), typeof(EvvavoAudio), typeof(NetworkEvvavoAudio));
            // EvvavoAudio requires an AudioSource, so one was added with it. 441000 samples at
            // 44100 Hz in one channel last 10 seconds.
            root.GetComponent<AudioSource>().clip = AudioClip.Create("Silence", 441000, 1, 44100, false);
            var descriptor = root.GetComponent<VarwinObjectDescriptor>();
            descriptor.WrapperType = typeof(VarwinAudioWrapper);
            descriptor.Components.Add(new ComponentReference("VarwinAudioSync_0", root.GetComponent<NetworkEvvavoAudio>()));
            descriptor.Components.Add(new ComponentReference("NetworkObject_0", root.GetComponent<NetworkObject>()));
            return root;
        });
    }
}
