/*
 * Dialog offering retry and quit, whose retry runs one of two stored callbacks chosen by the flag
 * last passed to ShowThis. Awake binds the OkBtn and CancleBtn objects from the GameObjectRef, and
 * SetAction and SetReAction supply the callbacks.
 */
using FensaBex.Common;
using System;
using TaldeTec;
using UnityEngine;

namespace FensaBex.TaldeTec.View
{
    public class NetErrorGui : MonoBehaviour
    {
        private System.Action okAction;
        private System.Action reokAction;
        private bool retion; 

        private void Awake()
        {
            GameObjectRef gameObjRef = GetComponent<GameObjectRef>();
            GameObject retry = gameObjRef["OkBtn"];
            GameObject cancle = gameObjRef["CancleBtn"];
            
            
            EventTriggerListener.Get(retry).OnClick += Retry_OnClick;
            EventTriggerListener.Get(cancle).OnClick += Cancle_OnClick;
        }
     
        public void SetAction(Action action)
        {
            this.okAction = action;
        }

        public void SetReAction(Action action)
        {
            this.reokAction = action;
        }

        private void Retry_OnClick(GameObject obj)
        {
            this.gameObject.SetActive(false);
            // The dialog is hidden before the callback runs, so a callback that fails again can
            // reopen it through ShowThis.
            if (!retion)
            {
                okAction?.Invoke();
            }
            else
            {
                reokAction?.Invoke();
            }            
        }


        private void Cancle_OnClick(GameObject obj)
        {
            Application.Quit();
        }

        public void ShowThis(bool retion)
        {
            this.retion = retion;
            // Activation is delayed half a second and scheduled by method name, so SetTrue must
            // keep that name.
            Invoke("SetTrue", 0.5f);
        }

        private void SetTrue()
        {
            this.gameObject.SetActive(true);
        }
    }
}
