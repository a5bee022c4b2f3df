/*
 * Shows a first-login message. Init caches the body and title labels, hooks the "SetNext" button
 * to close the dialog, and resolves UserInfoService, which SetArgs later needs, so Init must run
 * first. SetArgs puts the first argument, if there is one, into the body and then fills the title
 * with either the changed nickname or a generic greeting.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    public class FirstLoginDialog : BaseGui
    {
        private Text text;
        private Text title;
        private UserInfoService userInfoService;
        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            text = refs["Text"].GetComponent<Text>();
            title = refs["Title"].GetComponent<Text>();
            EventTriggerListener.Get(refs["SetNext"].gameObject).OnClick += OnClick;

            userInfoService = uFrameKernel.Container.Resolve<UserInfoService>();
        }

        private void OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        public override void SetArgs()
        {
            base.SetArgs();

            if (args.Length > 0)
            {
                text.text = args[0].ToString();
            }

            SetTitle();


        }
        /// <summary>
        /// This is async void: in the nickname branch the title changes after SetArgs has returned,
        /// and it keeps its previous text if no user data comes back.
        /// </summary>
        private async void SetTitle()
        {
            if (userInfoService.GetIsChangedNickname())
            {
                var data = await userInfoService.GetUserData();
                if (data != null)
                    title.text = string.Format("亲爱的<color=#05C3B9>{0}</color>", data.nickname);
            }
            else
            {
                title.text = string.Format("亲爱的小伙伴");
            }
        }

        public override void Open()
        {
            base.Open();
        }
    }
}
