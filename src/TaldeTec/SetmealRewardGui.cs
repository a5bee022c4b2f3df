/*
 * Shows one reward popup from positional args: a count, an icon URL, the unlock count needed and a
 * flag for whether the reward was already sent.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec {
    public class SetmealRewardGui : BaseGui
    {
        private Image icon;
        private Text numText, itemIntro;

        public override void Init()
        {
            base.Init();

            var refs = GetComponent<GameObjectRef>();

            EventTriggerListener.Get(refs["CloseBtn"]).OnClick += (go) =>
            {
                GuiManager.Instance.Close(this);
            };

            icon = refs["ItemIcon"].GetComponent<Image>();
            numText = refs["Num"].GetComponent<Text>();
            itemIntro = refs["ItemIntro"].GetComponent<Text>();

        }

        public override async void OnInitDataStart()
        {
            numText.text = args[0].ToString();
            var url = args[1].ToString();
            // With an empty URL no texture is loaded and the icon keeps its previous sprite.
            if (!string.IsNullOrEmpty(url))
            {
                UnityUtils.ChangeImageSprite(icon, await AssetCacheService.Instance.LoadTexture2DFromServer(url));
            }
            var needNum = args[2];
            // args[3] must be a boxed bool or the cast throws; true picks the sent notice, false
            // formats args[2] into the highlighted unlock hint.
            var serverSend = (bool)args[3];
            itemIntro.text = serverSend ? "奖励已发送至邮箱" : string.Format(@"图集解锁<color=#FFBA27>{0}</color>个图鉴可领取宝箱", needNum);
            
            base.OnInitDataStart();
        }
    }
}
