/*
 * Asks a first-time user to choose a nickname. Init shows a guide layer and reveals the input
 * frame only after the guide is tapped, and OnInitDataStart loads the user data that saving needs.
 * Saving checks the text and sends it to the server; on success it publishes
 * FirstLoginSetNameEvent and closes.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;
using FensaBex.UFrameComponent;
using uFrame.Kernel;
using UnityEngine.Events;
using UniRx;

namespace TaldeTec
{
    public class FirstLoginSetName : BaseGui
    {
        private InputField inputfield;
        private UserInfoService userInfoService;
        private UserDataDto userInfoDto;

        /// <summary>
        /// setGuide and frame are shown one at a time: after Init the guide is visible and the
        /// frame hidden, and SetGuideBgOnClick swaps them.
        /// </summary>
        private GameObject setGuide;
        private GameObject frame;
        public override void Init()
        {
            base.Init();

            var gameObjectRef = GetComponent<GameObjectRef>();
            frame = gameObjectRef["Frame"];
            setGuide = gameObjectRef["SetGuide"];
            inputfield = gameObjectRef["InputField"].GetComponent<InputField>();


            EventTriggerListener.Get(gameObjectRef["SetName"]).OnClick += OnClick;
            EventTriggerListener.Get(gameObjectRef["Close"]).OnClick += CloseOnClick;
            EventTriggerListener.Get(setGuide).OnClick += SetGuideBgOnClick;

            userInfoService = uFrameKernel.Container.Resolve<UserInfoService>();

            inputfield.onValueChanged.AddListener(NameField_Chage);
            setGuide.SetActive(true);
            frame.SetActive(false);
        }

        /// <summary>
        /// Runs on every edit. Text over the TextCount12 limit only produces a toast and stays in
        /// the field, which is why OnClick checks the length again.
        /// </summary>
        private void NameField_Chage(string n)
        {
            if (FilterHelp.Instance.TextCount12(n))
            {
                inputfield.text = n;
            }
            else
            {
                TipManager.Instance.Toast("昵称不能超过12个字符");
            }
        }

        public override async void OnInitDataStart()
        {
            userInfoDto = await userInfoService.GetUserData();

            base.OnInitDataStart();
        }

        /// <summary>
        /// Checks run in this order: sensitive words, length, emptiness, then loaded user data. The
        /// first failure shows a toast and stops, except missing user data, which returns silently.
        /// The local nickname is set before the server call and is not restored if status is false.
        /// </summary>
        private async void OnClick(GameObject obj)
        {
            if (FilterHelp.Instance.OnValueChanged(inputfield.text))
            {
                TipManager.Instance.Toast("昵称不能包含敏感词汇");
                return;
            }

            if (!FilterHelp.Instance.TextCount12(inputfield.text))
            {
                TipManager.Instance.Toast("昵称不能超过12个字符");
                return;
            }

            if (string.IsNullOrEmpty(inputfield.text))
            {
                TipManager.Instance.Toast("昵称不能为空");
                return;
            }

            if (userInfoDto == null)
            {
                return;
            }

            userInfoDto.nickname = inputfield.text;
            var changeRes = await userInfoService.SetUserInfoNickname(inputfield.text);

            if (changeRes.status)
            {
                this.Publish(new FirstLoginSetNameEvent());
                GuiManager.Instance.Close(this);
            }
        }

        private void CloseOnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        private void SetGuideBgOnClick(GameObject obj)
        {
            setGuide.SetActive(false);
            frame.SetActive(true);
        }

        public override void SetArgs()
        {
            base.SetArgs();
        }

        public override void Open()
        {
            base.Open();
        }

        public override void Close()
        {
            base.Close();
        }

        /// <summary>
        /// Builds the type name followed by each arg with no separator. For example, args {3, "a"}
        /// give "FirstLoginSetName:3a", and null args give just "FirstLoginSetName:".
        /// </summary>
        public override string ToString()
        {
            string str = this.GetType().Name + ":";
            if (args != null)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    str += args[i];
                }
            }

            return str;
        }
    }
}
