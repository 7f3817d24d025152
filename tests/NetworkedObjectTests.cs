/*
 * Tests the audio and panorama objects both alone and split into server and client copies. Audio
 * builds the prefab, spawns it on one side when asServer is given, and returns the wrapper the
 * tests drive. Audio state leaves a server through the sync component's network variables after a
 * frame, and a client applies values written into those variables. Panorama state instead reaches
 * a client through client RPCs, which the private Arrive helper calls by name through reflection.
 */
using System.Reflection;
using Evvavo;
using Evvavo.Types.RenvaZa;
using Evvavo.Types.VPanorama_c2dac2ab49304ce7a99c7b0d52e2ad34;
using Unity.Netcode;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class NetworkedObjectTests : World
    {
        /// <summary>
        /// A null asServer leaves the object unspawned, so the wrapper runs with no network side at
        /// all.
        /// </summary>
        private static VarwinAudioWrapper Audio(bool? asServer = null)
        {
            var audio = RenvaZaPrefab.Create();
            if (asServer.HasValue)
            {
                audio.GetComponent<NetworkObject>().Spawn(asServer.Value);
            }

            return (VarwinAudioWrapper)audio.GetWrapper();
        }

        [Fact]
        public void AudioPlaysPausesSeeksAndStopsWithTimeRunningAtItsSpeed()
        {
            var audio = Audio();
            // The prefab's clip is 10 seconds long; times are compared to one or three decimal
            // places because the simulation advances in frames.
            Assert.Equal(10.0, (double)audio.Length, 3);
            audio.Play();
            Simulation.Run(2f);
            Assert.True(audio.IsPlaying());
            Assert.Equal(2.0, (double)audio.CurrentTime, 1);

            // At speed 2 one simulated second moves the position by two, from 2 to 4.
            audio.Speed = 2f;
            audio.Volume = 0.5f;
            Simulation.Run(1f);
            Assert.Equal(4.0, (double)audio.CurrentTime, 1);
            Assert.Equal(0.5f, audio.Volume);
            audio.Pause();
            Simulation.Run(1f);
            Assert.True(audio.IsPaused());
            Assert.Equal(4.0, (double)audio.CurrentTime, 1);
            // Seeking while playing jumps straight to 8 and play continues.
            audio.Play();
            audio.Seek(8f);
            Assert.Equal(8.0, (double)audio.CurrentTime, 3);
            Assert.True(audio.IsPlaying());

            // Stop resets the time to 0; seeking to 6 and playing then runs at the speed still set
            // to 2, so half a second ends at 7.
            audio.Stop();
            Assert.True(audio.IsStopped());
            Assert.Equal(0.0, (double)audio.CurrentTime);
            audio.Seek(6f);
            audio.Play();
            Simulation.Run(0.5f);
            Assert.Equal(7.0, (double)audio.CurrentTime, 1);
        }

        [Fact]
        public void AudioTellsItsEndOnceUnlessLooped()
        {
            var audio = Audio();
            var completed = 0;
            audio.OnComplete += () => completed++;
            // Without looping, playing from 9 for 2 seconds passes the 10-second end once, so
            // OnComplete fires once and the audio stops.
            audio.SetLoopedOption = EvvavoAudio.SetLoopedOptions.NotLopped;
            audio.Play();
            audio.Seek(9f);
            Simulation.Run(2f);
            Assert.Equal(1, completed);
            Assert.True(audio.IsStopped());

            // With looping, a second from 9.5 wraps past the end to about 0.5 without another
            // OnComplete, and play goes on.
            audio.SetLoopedOption = EvvavoAudio.SetLoopedOptions.Looped;
            Assert.Equal(EvvavoAudio.SetLoopedOptions.Looped, audio.SetLoopedOption);
            audio.Play();
            audio.Seek(9.5f);
            Simulation.Run(1f);
            Assert.Equal(1, completed);
            Assert.True(audio.IsPlaying());
            Assert.InRange((double)audio.CurrentTime, 0.4, 0.6);
        }

        [Fact]
        public void AudioRefusesAValueThatDoesNotConvert()
        {
            // The three wrong-typed values are logged as three errors and leave the volume at 1
            // and the loop option at NotLopped.
            var audio = Audio();
            audio.Volume = "loud";
            audio.SetLoopedOption = 1;
            audio.Seek("start");

            Assert.Equal(3, Errors.Count);
            Assert.Equal(1f, audio.Volume);
            Assert.Equal(EvvavoAudio.SetLoopedOptions.NotLopped, audio.SetLoopedOption);
        }

        [Fact]
        public void AServerPublishesItsAudioPastTheThresholdAndAClientAppliesWhatArrives()
        {
            var server = Audio(true);
            // A volume of 0.9995 is not published and the variable keeps 1, while speed 1.5 is
            // published; once the volume moves to 0.5 it goes out too.
            server.Volume = 0.9995f;
            server.Speed = 1.5f;
            Simulation.Frame();
            Assert.Equal(1f, server.VarwinAudioSync_0.Volume.Value);
            Assert.Equal(1.5f, server.VarwinAudioSync_0.Speed.Value);
            server.Volume = 0.5f;
            server.SetLoopedOption = EvvavoAudio.SetLoopedOptions.Looped;
            Simulation.Frame();
            Assert.Equal(0.5f, server.VarwinAudioSync_0.Volume.Value);
            Assert.Equal(EvvavoAudio.SetLoopedOptions.Looped, server.VarwinAudioSync_0.SetLoopedOption.Value);

            // On a client it works the other way round: values written into the sync variables are
            // applied to the audio at the next frame.
            var client = Audio(false);
            client.VarwinAudioSync_0.Volume.Value = 0.3f;
            client.VarwinAudioSync_0.Speed.Value = 2f;
            client.VarwinAudioSync_0.SetLoopedOption.Value = EvvavoAudio.SetLoopedOptions.NotLopped;
            Simulation.Frame();
            Assert.Equal(0.3f, client.Volume);
            Assert.Equal(2f, client.Speed);
            Assert.Equal(EvvavoAudio.SetLoopedOptions.NotLopped, client.SetLoopedOption);

            // For a late joiner the variables are filled before Spawn, and spawning alone, with no
            // frame run, applies them.
            var late = RenvaZaPrefab.Create();
            var sync = late.GetComponent<NetworkEvvavoAudio>();
            (sync.Volume.Value, sync.Speed.Value) = (0.3f, 2f);
            late.GetComponent<NetworkObject>().Spawn(false);
            Assert.Equal((0.3f, 2f, EvvavoAudio.SetLoopedOptions.Looped), (late.GetComponent<EvvavoAudio>().Volume, late.GetComponent<EvvavoAudio>().Speed, late.GetComponent<EvvavoAudio>().SetLoopedOption));
        }

        [Fact]
        public void APanoramaLoadsOnceOnTheServerAndAClientFollowsTheRpcs()
        {
            // On the server, Load and Unload show and hide the renderer directly and raise each
            // event exactly once.
            var server = VPanoramaPrefab.Create();
            server.GetComponent<NetworkObject>().Spawn(true);
            var panorama = server.GetComponent<VPanorama>();
            int loaded = 0, unloaded = 0;
            panorama.PanoramaImageLoaded += () => loaded++;
            panorama.PanoramaImageUnloaded += () => unloaded++;

            panorama.Load();
            Assert.True(server.GetComponentInChildren<Renderer>().enabled);
            panorama.Unload();
            Assert.False(server.GetComponentInChildren<Renderer>(true).enabled);
            Assert.Equal((1, 1), (loaded, unloaded));

            // The client never calls Load itself; invoking its two client RPC methods by name
            // shows and then hides its renderer.
            var client = VPanoramaPrefab.Create();
            client.GetComponent<NetworkObject>().Spawn(false);
            Arrive(client.GetComponent<NetworkVPanorama>(), "LoadImageClientRpc");
            Assert.True(client.GetComponentInChildren<Renderer>().enabled);
            Arrive(client.GetComponent<NetworkVPanorama>(), "UnloadImageClientRpc");
            Assert.False(client.GetComponentInChildren<Renderer>(true).enabled);
        }

        /// <summary>A client RPC reaches the client: its method runs there.</summary>
        private static void Arrive(NetworkBehaviour target, string rpc) =>
            target.GetType().GetMethod(rpc, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, null);
    }
}
