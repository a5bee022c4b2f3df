using System;
using TaldeTec;
using uFrame.Kernel;
using UniRx;
using UnityEngine;

namespace FensaBex.Common
{
    public class ArGuideMask :MonoBehaviour
    {
        private IDisposable _showMaskSubscription;
        /// <summary>
        /// Starts hidden, and each ShowArGuideMaskEvent then sets visibility from IsOpen. Every
        /// call replaces the previous subscription, which ends when this object is destroyed.
        /// </summary>
        public void Init()
        {
            if (_showMaskSubscription != null) _showMaskSubscription.Dispose();
            _showMaskSubscription = uFrameKernel.Instance.OnEvent<ShowArGuideMaskEvent>().Subscribe(ShowMask).AddTo(this);
            gameObject.SetActive(false);
        }

        private void ShowMask(ShowArGuideMaskEvent evt)
        {
            gameObject.SetActive(evt.IsOpen);
        }
    }
}
