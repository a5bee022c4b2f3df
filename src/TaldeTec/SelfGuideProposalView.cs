/*
 * Shows a package's suggestion content through an ImageTextView and keeps this section sized to
 * that content. Init sets the resize callback before any load.
 */
using FensaBex.Common;
using UnityEngine;
using FensaBex.UFrameComponent;

namespace TaldeTec
{
    public class SelfGuideProposalView : MonoBehaviour
    {
        public ImageTextView ImageTextView;
        RectTransform proposalMainRectTransform;

        public void Init()
        {
            GameObjectRef gameObjectRef = GetComponent<GameObjectRef>();
            proposalMainRectTransform = transform.rectTransform();
            ImageTextView.ResetCallback = size =>
            {
                // The width is pinned to 750, while the height follows the loaded content.
                size.x = 750;
                proposalMainRectTransform.sizeDelta = size;
            };
        }

        // 温馨提示
        public async void SetData(string suggestion)
        {
            Debugger.Log("图文配置 ->" + suggestion);
            // An empty or null suggestion leaves the current content unchanged.
            if (string.IsNullOrEmpty(suggestion)) return;
            await ImageTextView.Load(suggestion);
        }
    }
}
