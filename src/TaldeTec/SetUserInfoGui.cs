/*
 * Profile editor for avatar, nickname and signature. It shows a main frame and a separate nickname
 * frame, and one of them is visible at a time. The nickname is checked against the 12-character
 * rule and the sensitive-word filter before it is saved. The signature must pass the filter and be
 * at most 30 characters. A successful save publishes SetPersonalInfoEvent. The avatar reloads when
 * a RefreshUserIconEvent arrives, and the cost of a nickname change is fetched when the page is
 * enabled.
 */
using UnityEngine.UI;
using UnityEngine;
using FensaBex.Common;
using System.Threading.Tasks;
using UniRx;
using uFrame.Kernel;
namespace TaldeTec
{
    public class SetUserInfoGui : BaseGui
    {
        GameObject _frame;
        GameObject _nicknameFrame;

        string _startNickname;

        InputField _nicknameField;
        InputField _signatureField;

        Image userIcon;
        Text nickname;
        Text gradeText;

        /// <summary>
        /// Cached gold cost of a nickname change. 0 means it has not been fetched, so a server
        /// answer of 0 makes each enable fetch again.
        /// </summary>
        int spendGrade = 0;

        public override void Init()
        {
            base.Init();
            GameObjectRef refs = GetComponent<GameObjectRef>();
            _frame = refs["Frame"];
            _nicknameFrame = refs["NicknameFrame"];

            _nicknameField = refs["NicknameInputField"].GetComponent<InputField>();
            _signatureField = refs["Signature"].GetComponent<InputField>();
            nickname = refs["UserName"].GetComponent<Text>();
            userIcon = refs["UserIcon"].GetComponent<Image>();
            gradeText = refs["Grade"].GetComponent<Text>();
            _nicknameField.onValueChanged.AddListener(NameField_Chage);

            EventTriggerListener.Get(refs["Close"]).OnClick += Close_OnClick;
            EventTriggerListener.Get(refs["SetUserInfoBtn"]).OnClick += SetUserInfoBtn_OnClick;
            EventTriggerListener.Get(refs["NameBtn"]).OnClick += NameBtn_OnClick;

            EventTriggerListener.Get(refs["NicknameClose"]).OnClick += NicknameClose_OnClick;
            EventTriggerListener.Get(refs["NicknameBtn"]).OnClick += NicknameBtn_OnClick;

            EventTriggerListener.Get(refs["UserIcon"]).OnClick += async (o) =>
            {
                await GuiManager.Instance.OpenAsync<FirstLoginSetHeader>();
            };
            // The subscription is disposed together with this page.
            OnEvent<RefreshUserIconEvent>()
                    .Subscribe(async o =>
                     {
                         await RefreshUserIcon(o);
                     })
                    .DisposeWith(this);
        }

        void NameField_Chage(string n)
        {
            // Text within the limit is written back unchanged. Text over the limit only raises a
            // toast, and the field keeps what was typed.
            if (FilterHelp.Instance.TextCount12(n))
            {
                _nicknameField.text = n;
            }
            else
            {
                TipManager.Instance.Toast("昵称不能超过12个字符");
            }
        }

        public async override void OnInitDataStart()
        {
            await RefreshUserInfo();
            base.OnInitDataStart();
        }

        /// <summary>
        /// Runs every time the page becomes active, but UserGoldSpend skips the request once a
        /// nonzero cost is cached.
        /// </summary>
        async void OnEnable()
        {
            await UserGoldSpend();
        }

        private async Task RefreshUserIcon(RefreshUserIconEvent evt)
        {
            // An event means the head image changed, so it is reloaded from the current headimg. A
            // null argument, used on open, shows the cached image.
            if (evt != null)
            {
                var item = await UserInfoService.Instance.GetHeadImg(UserInfoService.Instance.mUserInfo.headimg);
                UnityUtils.ChangeImageSprite(userIcon, item);
            }
            else
            {
                UnityUtils.ChangeImageSprite(userIcon, UserInfoService.Instance.CachedHeadImage);
            }
        }

        private async Task RefreshUserInfo()
        {
            nickname.text = UserInfoService.Instance.mUserInfo.nickname;
            // An empty signature shows the same default sentence that ChangeSignature saves for
            // empty input.
            _signatureField.text = string.IsNullOrEmpty(UserInfoService.Instance.mUserInfo.signature) ? "这家伙太懒了，什么也没有留下" : UserInfoService.Instance.mUserInfo.signature;
            RefreshUserIcon(null);
        }

        private async Task UserGoldSpend()
        {
            if (spendGrade == 0)
            {
                int result = await GradeService.Instance.SpendGoldFunction(UseFunctionType.ChangeNickname);
                spendGrade = result;
                gradeText.text = spendGrade.ToString();
            }
        }

        void Close_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            GuiManager.Instance.Close(this);
        }

        void NameBtn_OnClick(GameObject obj)
        {
            _nicknameFrame.SetActive(true);
            _frame.SetActive(false);
            // Remembers the nickname when the frame opens so that NicknameClose can restore it.
            _startNickname = _nicknameField.text;
        }

        void NicknameClose_OnClick(GameObject obj)
        {
            _nicknameField.text = _startNickname;
            _nicknameFrame.SetActive(false);
            _frame.SetActive(true);
        }

        async void SetUserInfoBtn_OnClick(GameObject obj)
        {
            // The filter check runs before the length check. The page closes only after the save
            // finishes, whether the save succeeded or not.
            if (FilterHelp.Instance.OnValueChanged(_signatureField.text))
            {
                TipManager.Instance.Toast("个性签名不能包含敏感词汇");
            }
            else if (_signatureField.text.Length > 30)
            {
                TipManager.Instance.Toast("个性签名不能超过30字符");
            }
            else
            {
                await ChangeSignature(_signatureField.text);
                GuiManager.Instance.Close(this);
            }
        }

        async void NicknameBtn_OnClick(GameObject obj)
        {
            string text = _nicknameField.text;
            if (FilterHelp.Instance.TextCount12(text))
            {
                if (FilterHelp.Instance.OnValueChanged(text))
                {
                    TipManager.Instance.Toast("昵称不能包含敏感词汇");
                }
                else
                {
                    // The frame switches back after the request finishes, whether it succeeded or
                    // not. Failure is reported only by the toast in ChangeNickname.
                    await ChangeNickname(text);
                    _nicknameFrame.SetActive(false);
                    _frame.SetActive(true);
                }
            }
            else
            {
                TipManager.Instance.Toast("昵称不能超过12个字符");
            }
        }

        private async Task ChangeNickname(string nicknameStr)
        {
            RestResult<object> result = await UserInfoService.Instance.SetUserInfoNickname(nicknameStr);
            if (result.status)
            {
                nickname.text = nicknameStr;
                this.Publish(new SetPersonalInfoEvent());
            }
            else
            {
                // An exact match on the server's insufficient-coins message selects the specific
                // toast. Any other message gets the generic failure toast.
                if (result.message.Equals("金币不足！"))
                {
                    TipManager.Instance.Toast("神奇币不够");
                }
                else
                {
                    TipManager.Instance.Toast("修改昵称未成功");
                }
            }
        }

        //主动签名
        private async Task ChangeSignature(string signature)
        {
            if (string.IsNullOrEmpty(signature))
            {
                signature = "这家伙太懒了，什么也没有留下";
            }
            var resbool = await UserInfoService.Instance.SetUserInfoSignature(signature);
            if (resbool)
            {
                this.Publish(new SetPersonalInfoEvent());
            }
            else
            {
                TipManager.Instance.Toast("修改签名未成功");
            }
        }
    }
}
