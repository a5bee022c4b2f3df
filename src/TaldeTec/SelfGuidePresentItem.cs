/*
 * One entry in the present-code list. Its send button invokes whatever OnClickAction the owning
 * list assigned, and nothing happens while it is unset.
 */
using System;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class SelfGuidePresentItem : MonoBehaviour
    {
        public Text NamText;
        public GameObject useStatusGo;
        public GameObject sendBtnGo;
        /// <summary>
        /// Assigned again on every list refresh, so a reused entry shares the code it was last
        /// bound to.
        /// </summary>
        public Action OnClickAction;

        private void Awake()
        {
            EventTriggerListener.Get(sendBtnGo).OnClick += o =>
            {
                OnClickAction?.Invoke();
            };
        }
    }
}
