/*
 * Shows the reward in one chest. Init caches the icon, count and intro widgets by name from
 * GameObjectRef and makes the close button close this GUI. SetArgs then fills those widgets from
 * the PackageAward passed as the first argument, and loads the icon from the server when the award
 * has an image path.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// 宝箱奖励展示界面
    /// </summary>
    public class CollectionRewardGui : BaseGui
    {
        private Image _icon;
        private Text _numText;
        private Text _itemIntro;

        private const string GotStr = "<color=#EAC223>奖励已发送至邮箱</color>";
        /// <summary>
        /// The {0} placeholder takes condition_value, so a value of 5 puts 5 into the unlock
        /// message.
        /// </summary>
        private const string ConditionStr = "<color=#458D8C>图集解锁{0}个图鉴可领取宝箱</color>";
        
        public override void Init()
        {
            base.Init();
                        var refs = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(refs["CloseBtn"]).OnClick += (o) =>
            {
                GuiManager.Instance.Close(this);
            };
            _icon = refs["ItemIcon"].GetComponent<Image>();
            _numText = refs["Num"].GetComponent<Text>();
            _itemIntro = refs["ItemIntro"].GetComponent<Text>();
        }

        /// <summary>
        /// This is async void and uses only awards[0]. The count shows at once. The intro line is
        /// set only after any icon download has been awaited.
        /// </summary>
        public override async void SetArgs()
        {
            base.SetArgs();
            var packageAward = (PackageAward) args[0];
            _numText.text = packageAward.awards[0].num.ToString();
            if (!string.IsNullOrEmpty(packageAward.awards[0].image))
            {
                var tx2D = await AssetCacheService.Instance.LoadTexture2DFromServer(packageAward.awards[0].image);
                _icon.ChangeImageSprite(tx2D);
            }
            _itemIntro.text = packageAward.isGot? GotStr: string.Format(ConditionStr,packageAward.condition_value);
        }
    }
}
