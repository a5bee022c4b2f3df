/*
 * Popup that shows its first opening argument as text at the origin and closes itself through
 * GuiManager when its background is tapped.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class RouteStationNoticeInfoView : BaseGui
    {
        [SerializeField]
        private GameObject bgGo;

        [SerializeField]
        private Text infoText;

        public override void Init()
        {
            base.Init();
            EventTriggerListener.Get(bgGo).OnClick += (o) =>
            {
                GuiManager.Instance.Close(this);
            };
        }

        public override void OnInitDataStart()
        {
            base.OnInitDataStart();
            infoText.rectTransform.anchoredPosition = Vector3.zero;
            // args must hold at least one element; its ToString is what is displayed.
            infoText.text = args[0].ToString();
        }
    }
}
