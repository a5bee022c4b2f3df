/*
 * Shows the user's head image on the attached Image. When isChangeIcon is set, a click publishes a
 * change-icon command. ChangeIcon fetches the user data and then its head texture, and passes the
 * texture to ChangeImageSprite.
 */
using FensaBex.Common;
using UnityEngine;
using TaldeTec;
using UnityEngine.UI;
using uFrame.MVVM.Views;
using UniRx;


namespace TaldeTec {
    public class UserIconImage : UserIconImageBase {
        private Image _mUserIcon;


        public bool isChangeIcon;

        public override void Awake() {
            base.Awake();
            _mUserIcon = GetComponent<Image>();
            // The click handler is attached once in Awake, so changing isChangeIcon later has no
            // effect.
            if (isChangeIcon) {
                EventTriggerListener.Get(gameObject).OnClick += Icon_OnClick;
            }
        }

        private void Icon_OnClick(GameObject obj) {
            ExecuteChangeUserIcon();
        }


        public async void ChangeIcon() {
            var userdata = await UserInfoService.Instance.GetUserData();

            // Without user data the override sprite is cleared, so the Image shows its base sprite
            // again.
            if (userdata == null) {
                _mUserIcon.overrideSprite = null;
                return;
            }

            var tture = await UserInfoService.Instance.GetHeadImg(userdata.headimg);
            _mUserIcon.ChangeImageSprite(tture);
        }
    }
}
