/*
 * When this object is clicked, plays the named clip through AudioManager as a local short clip; an
 * empty name skips it. Later clicks replay the helper already registered for that clip.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace FensaBex.Common
{
    public class SoundPlayOnClick : MonoBehaviour, IPointerClickHandler
    {
        public string audioClipName = "click";
    
        public void OnPointerClick(PointerEventData eventData)
        {
            if (!string.IsNullOrEmpty(audioClipName))
            {
                Play_OnClick(audioClipName);
            }
        }
        
        private void Play_OnClick(string audioClipName)
        {
            AudioManager.Instance.PlayAudio(audioClipName, false);
        }
    }
}
