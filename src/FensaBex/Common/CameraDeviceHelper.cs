using UnityEngine;
using Vuforia;

namespace FensaBex.Common
{
    /// <summary>
    /// Opens and closes the AR camera by enabling or disabling the scene's VuforiaBehaviour, and
    /// remembers whether it is open; repeated calls in the same state do nothing.
    /// </summary>
    public class CameraDeviceHelper
    {
        private static CameraDeviceHelper instance;

        public static CameraDeviceHelper Instance
        {
            get { return instance ?? (instance = new CameraDeviceHelper()); }
        }

        public bool IsOpen { get; private set; }

        /// <summary>
        /// Without a VuforiaBehaviour in the scene the camera stays closed.
        /// </summary>
        public void OpenCameraDevice()
        {
            if (IsOpen)
            {
                return;
            }
            var vuforia = Object.FindObjectOfType<VuforiaBehaviour>();
            if (vuforia != null)
            {
                vuforia.enabled = true;
                IsOpen = true;
            }
        }

        public void CloseCameraDevice()
        {
            if (!IsOpen)
            {
                return;
            }
            var vuforia = Object.FindObjectOfType<VuforiaBehaviour>();
            if (vuforia != null)
            {
                vuforia.enabled = false;
            }
            IsOpen = false;
        }
    }
}
