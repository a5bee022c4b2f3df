/*
 * Shows a back-to-top button once a RefreshScrollBtnEnableEvent reports a data index past 5, and
 * passes its clicks on to ResetPosHandle; the subscription is disposed together with this
 * component.
 */
using System;
using DG.Tweening;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
    public class ResetScrollBtn : uFrameComponent
    {
        [SerializeField] private GameObject _backToTopBtnGo;
        private ScrollRect _dependence;
        public Action    ResetPosHandle;
        
        const int OpenScrollThrethod = 5;
        private void Awake()
        {
            EventTriggerListener.Get(_backToTopBtnGo).OnClick += BackToTop_OnClick;
            uFrameKernel.Instance.OnEvent<RefreshScrollBtnEnableEvent>().Subscribe(RefreshScrollBtnEnableHandle).DisposeWith(this);
        }

        private void RefreshScrollBtnEnableHandle(RefreshScrollBtnEnableEvent evt)
        {
            // Scale zero hides the button but leaves it active; index 6 shows it and index 5 hides
            // it.
            _backToTopBtnGo.transform.localScale = evt.DataIndex > OpenScrollThrethod ? Vector3.one : Vector3.zero;
        }

        private void BackToTop_OnClick(GameObject obj)
        {
            ResetPosHandle?.Invoke();            
        }
    }
}
