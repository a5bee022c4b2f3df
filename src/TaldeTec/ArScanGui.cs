/*
 * Screen for AR scanning that connects its Back and ScanGuide buttons, found by name through
 * GameObjectRef, to handlers that both close the screen through GuiManager.
 */
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;

namespace TaldeTec
{
    public class ARScanGui : BaseArScanGui
    {
        public override void Init()
        {
            base.Init();
            GameObjectRef gameObjectInfo = base.GetComponent<GameObjectRef>();
            EventTriggerListener.Get(gameObjectInfo["Back"]).OnClick += Back_OnClick;
            EventTriggerListener.Get(gameObjectInfo["ScanGuide"]).OnClick += ScanGuide_OnClick;
        }

        private void Back_OnClick(GameObject obj)
        {
	        GuiManager.Instance.Close(this);
        }
        /// <summary>
        /// Does exactly what Back does.
        /// </summary>
        private void ScanGuide_OnClick(GameObject obj)
        { 
	        GuiManager.Instance.Close(this);
        }
    }
}
