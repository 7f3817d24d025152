/*
 * Plays the audio source's own clip once on each click of the button on the same object, listening
 * only while enabled.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Evvavo.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf.Scripts
{
    /// <summary>
    /// Guarantees that both components exist, so the GetComponent calls in Reset find them.
    /// </summary>
    [RequireComponent(typeof(AudioSource), typeof(Button))]
    public class ButtonSoundClick : MonoBehaviour
    {
        public AudioSource AudioSource;
        public Button Button;
        
        private void Reset()
        {
            Button = GetComponent<Button>();
            AudioSource = GetComponent<AudioSource>();
        }

        protected void OnEnable()
        {
            Button.onClick.AddListener(OnClick);
        }

        protected void OnDisable()
        {
            Button.onClick.RemoveListener(OnClick);
        }
        
        
        public void OnClick()
        {
            // PlayOneShot lets quick repeated clicks overlap instead of restarting one sound.
            AudioSource.PlayOneShot(AudioSource.clip);
        }
    }
}
