using Evvavo.Public;
using Unity.Netcode;
using UnityEngine;

namespace Evvavo.Types.VPanorama_c2dac2ab49304ce7a99c7b0d52e2ad34
{
    /// <summary>
    /// The panorama's prefab: its image (a blank placeholder, hidden until loaded) and its network sync.
    /// </summary>
    public static class VPanoramaPrefab
    {
        /// <summary>
        /// Built through Prefab.Build; the root holds the descriptor, NetworkObject, VPanorama and
        /// NetworkVPanorama, with one child renderer.
        /// </summary>
        public static GameObject Create() => Prefab.Build(() =>
        {
            var root = new GameObject("VPanorama", typeof(VarwinObjectDescriptor), typeof(NetworkObject));
            var image = new GameObject("Image", typeof(MeshRenderer)).GetComponent<Renderer>();
            // With worldPositionStays false the child keeps an identity local transform under the
            // root.
            image.transform.SetParent(root.transform, false);
            // The renderer stays hidden until an image is loaded.
            image.enabled = false;
            Prefab.Set(root.AddComponent<VPanorama>(), "_image", image);
            root.AddComponent<NetworkVPanorama>();
            return root;
        });
    }
}
