using TaldeTec;
using uFrame.Kernel;
using UniRx;
using UnityEngine;

namespace FensaBex.Common
{
    public class ArGuideMask :MonoBehaviour
    {
        /// <summary>
        /// Starts hidden, and each ShowArGuideMaskEvent then sets visibility from IsOpen. Every
        /// call adds a subscription.
        /// </summary>
        public void Init()
        {
            uFrameKernel.Instance.OnEvent<ShowArGuideMaskEvent>().Subscribe(ShowMask);
            gameObject.SetActive(false);
        }

        private void ShowMask(ShowArGuideMaskEvent evt)
        {
            gameObject.SetActive(evt.IsOpen);
        }
    }
}
