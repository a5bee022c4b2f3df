/*
 * Shows the privacy policy page. Init builds the header, and each Open starts a coroutine that,
 * after two seconds, sets the Content rect's height to that of its first child so the scroll area
 * matches the text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.UFrameComponent;
using UnityEngine;
namespace TaldeTec
{
    public class PrivacyContractGui : BaseGui
    {
        public override void Init()
        {

            base.Init();
            var refs = GetComponent<GameObjectRef>();

            OpenHeader(refs);

        }

        private async void OpenHeader(GameObjectRef refs)
        {
            (await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform))
                .Init(this, "隐私政策", GuiHeader.BackType.Normal);
        }

        public override void Open()
        {
            base.Open();
            StartCoroutine(SetContentH());
        }

        private IEnumerator SetContentH()
        {
            // The child's height is read once, two seconds after each Open; a later change in its
            // size is not copied to Content.
            yield return new WaitForSeconds(2);
            GameObjectRef refs = GetComponent<GameObjectRef>();
            var height = refs["Content"].transform.GetChild(0).GetComponent<RectTransform>().sizeDelta.y;
            refs["Content"].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,
                height);
        }
    }
}
