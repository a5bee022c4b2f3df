/*
 * Wraps a Canvas: Init must run first to cache it before SetCamera assigns its world camera, and
 * Open and Close switch the object on and off.
 */
using UnityEngine;

namespace FensaBex.Common
{
    public class ScreenShotCanvas : MonoBehaviour
    {
        private Canvas _myCanvas;

        public void Init()
        {
            _myCanvas = GetComponent<Canvas>();
        }

        public void SetCamera(Camera cam)
        {
            _myCanvas.worldCamera = cam;
        }

        public void Open()
        {
            gameObject.SetActive(true);
        }

        public void Close()
        {
            gameObject.SetActive(false);
        }
    }
}
