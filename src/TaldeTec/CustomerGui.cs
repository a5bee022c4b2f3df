/*
 * Sets up a contact screen. Init reads named children from the GameObjectRef, loads a shared
 * header into the "Header" slot and titles it, then wires two buttons that each hand a tel: URI to
 * the operating system through Application.OpenURL.
 */
using FensaBex.Common;
using UnityEngine;
using uFrame.Kernel;

namespace TaldeTec
{
    public class CustomerGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            OpenHeader(refs);

            EventTriggerListener.Get(refs["Top11"]).OnClick += Top11_OnClick;
            EventTriggerListener.Get(refs["Top12"]).OnClick += Top12_OnClick;
        }

        /// <summary>
        /// This is async void, so Init finishes and the buttons are wired before the header exists.
        /// </summary>
        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<FensaBex.UFrameComponent.GuiHeader>(refs["Header"].transform);
            header.Init(this, "联系客服");
        }

        private void Top11_OnClick(GameObject obj)
        {
            Application.OpenURL("tel:110");
        }

        private void Top12_OnClick(GameObject obj)
        {
            Application.OpenURL("tel:120");
        }
    }
}
