/*
 * Holds cameras assigned in the Inspector. Awake calls Init, so the most recently awakened
 * component becomes the static Instance.
 */
using UnityEngine;

namespace FensaBex.Common
{
    public class CameraHelper : MonoBehaviour
    {
        public static CameraHelper Instance { get; private set; }

        public Camera ArCamera;
        public Camera UiCamera;
        public Camera EffectCamera;
        public Camera LoginEffectCamera;

    
        private void Awake()
        {
            Init();
        }
      

        public void Init()
        {
            Instance = this;
        }
    }
}
