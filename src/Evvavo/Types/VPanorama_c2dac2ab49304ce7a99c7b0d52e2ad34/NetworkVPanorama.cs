/*
 * Mirrors panorama image loading from the server to clients. On spawn, the server subscribes to
 * the sibling VPanorama's loaded and unloaded events, and each event sends a ClientRpc that calls
 * Load or Unload on the clients' VPanorama. The subscriptions are removed on despawn.
 */
using Unity.Netcode;

namespace Evvavo.Types.VPanorama_c2dac2ab49304ce7a99c7b0d52e2ad34
{
    public class NetworkVPanorama : NetworkBehaviour
    {
        private VPanorama _targetBehaviour;

        public override void OnNetworkSpawn()
        {
            _targetBehaviour = GetComponent<VPanorama>();
            // Only the server subscribes, so events raised on clients are not relayed.
            if (IsServer)
            {
                _targetBehaviour.PanoramaImageLoaded += OnImageLoaded;
                _targetBehaviour.PanoramaImageUnloaded += OnImageUnloaded;
            }
        }

        private void OnImageUnloaded()
        {
            UnloadImageClientRpc();
        }

        private void OnImageLoaded()
        {
            LoadImageClientRpc();
        }

        [ClientRpc]
        private void LoadImageClientRpc()
        {
            _targetBehaviour.Load();
        }

        [ClientRpc]
        private void UnloadImageClientRpc()
        {
            _targetBehaviour.Unload();
        }

        public override void OnNetworkDespawn()
        {
            // This mirrors the server-only subscription in OnNetworkSpawn, so clients have nothing
            // to remove.
            if (IsServer)
            {
                _targetBehaviour.PanoramaImageLoaded -= OnImageLoaded;
                _targetBehaviour.PanoramaImageUnloaded -= OnImageUnloaded;
            }
        }
    }
}
