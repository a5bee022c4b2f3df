/*
 * Shows the user agreement screen. Init builds the shared header in the background, and each Open
 * starts a coroutine that resizes the Content area to fit its first child.
 */
using FensaBex.Common;
using FensaBex.UFrameComponent;
using TaldeTec;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class LawGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            GameObjectRef refs = GetComponent<GameObjectRef>();
            OpenHeader(refs);
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
        }

        public override void Open()
        {
            base.Open();
            StartCoroutine(SetContentH());
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "用户协议", GuiHeader.BackType.Normal);
        }

        /// <summary>
        /// Waits two seconds after opening, then copies the first child's sizeDelta height onto
        /// Content's vertical size under the current anchors. The height is read only once, so
        /// later changes to the child are not followed.
        /// </summary>
        private IEnumerator SetContentH()
        {
            yield return new WaitForSeconds(2f);
            GameObjectRef refs = GetComponent<GameObjectRef>();
            float h= refs["Content"].transform.GetChild(0).GetComponent<RectTransform>().sizeDelta.y;

            refs["Content"].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, h);

        }

        public override void Close()
        {
            base.Close();
        }
    }
}
