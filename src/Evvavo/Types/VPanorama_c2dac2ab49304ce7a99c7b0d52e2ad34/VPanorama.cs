using System;
using Evvavo.Public;
using UnityEngine;

namespace Evvavo.Types.VPanorama_c2dac2ab49304ce7a99c7b0d52e2ad34
{
    /// <summary>
    /// A panorama: its image is shown when loaded and hidden when unloaded.
    /// </summary>
    public class VPanorama : VarwinObject
    {
        [SerializeField] private Renderer _image;

        private bool _isLoaded;

        public event Action PanoramaImageLoaded;
        public event Action PanoramaImageUnloaded;

        public void Load()
        {
            // Makes repeat calls no-ops, so PanoramaImageLoaded fires once per change of state.
            if (_isLoaded)
            {
                return;
            }

            _isLoaded = true;
            _image.enabled = true;
            PanoramaImageLoaded?.Invoke();
        }

        public void Unload()
        {
            if (!_isLoaded)
            {
                return;
            }

            // Like Load, raises its event only when the state actually changes.
            _isLoaded = false;
            _image.enabled = false;
            PanoramaImageUnloaded?.Invoke();
        }
    }
}
