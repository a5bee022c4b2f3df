/*
 * Drives the user's profile page: on data start it fetches the user's data once and fans it out to
 * the name and signature, coin balance, level icons, avatar, voucher count and an award panel.
 * Each refresh method takes an event: null means reuse the cached userData, while an event
 * published elsewhere means fetch fresh data first. Init wires the page's entry buttons to other
 * screens and subscribes to the events with DisposeWith. The award panel's "refreshMineAward"
 * observer is added when the panel is first created and removed in OnDestroy. The VIP icon is
 * greyed unless PayCode is Gold.
 */
using System;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.UFrameComponent;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using System.Threading.Tasks;

namespace TaldeTec
{
    public class MineGui : BaseGui
    {
        public NewMessageView NewMessageView;
        private UserDataDto userData;
        private AwardPanel awardPanel;
        public Material GrayMaterial;

        private Image userImage;
        private Text userName;
        private Text signatureText;

        private Text gradeSum;
        private Image levelIcon;
        private Text awardCount;
        private Image vipLevelImage;
        private Image vipImage;
        [SerializeField] private Texture2D[] levelTexs;

        private AwardService awardService;

        private RectTransform mainRectTransform;

        private GameObject guide;
        public override void Init()
        {
            base.Init();
            IsBack = false;
            GameObjectRef refs = GetComponent<GameObjectRef>();

            InitUi(refs);



            awardService = uFrameKernel.Container.Resolve<AwardService>() as AwardService;

            EventTriggerListener.Get(refs["UserIcon"]).OnClick += UserInfoFrame_OnClick;
            EventTriggerListener.Get(refs["Lottery"]).OnClick += GradeFrame_OnClick;
            EventTriggerListener.Get(refs["Shop"]).OnClick += Shop_OnClick;
            EventTriggerListener.Get(refs["MyAwardFrame"]).OnClick += MyAwardFrame_OnClick;
            // The click target is the parent of the UserLevel image, so the whole level block is
            // clickable.
            EventTriggerListener.Get(refs["UserLevel"].transform.parent).OnClick += MyLevel_OnClick;
            EventTriggerListener.Get(refs["Report"]).OnClick += Report_OnClick;
            EventTriggerListener.Get(refs["EmailEntry"]).OnClick += EmailEntry_OnClick;
            EventTriggerListener.Get(refs["SettingEntry"]).OnClick += SettingEntry_OnClick;
            EventTriggerListener.Get(vipImage.gameObject).OnClick += Vip_OnClick;

            this.OnEvent<NewMessageEvent>().Subscribe(HaveNewMessage).DisposeWith(this);
            // The unread mail count (a socket push, or the mailbox after reading) lights the red dot.
            this.OnEvent<RefreshMainEmailRedPointEvent>().Where(p => p.UnReadNum > 0).Subscribe(p => NewMessageView.HaveNewMessaga()).DisposeWith(this);
            // These async handlers are awaited inside their lambdas; the subscription itself does
            // not wait for them to finish.
            this.OnEvent<RefreshUserIconEvent>().Subscribe(async (o) => await RefreshUserIcon(o)).DisposeWith(this);
            this.OnEvent<RefreshMineLevelEvent>().Subscribe(async (o) => await RefreshUserLevel(o)).DisposeWith(this);
            this.OnEvent<RefreshUserGradeEvent>().Subscribe(async (o) => await RefreshUserGrade(o)).DisposeWith(this);
            this.OnEvent<SetPersonalInfoEvent>().Subscribe(async (o) => await RefreshUserInfo(o)).DisposeWith(this);
            // Re-evaluates the VIP tint when this event arrives: Gold payers get the default
            // material, everyone else GrayMaterial.
            this.OnEvent<MaxLiteLockEvent>().Subscribe(p => { vipImage.material = UserService.Instance.PayCode == PayCode.Gold ? null : GrayMaterial; }).DisposeWith(this);
            Guide();
        }

        private void InitUi(GameObjectRef refs)
        {
            userImage = refs["UserIcon"].GetComponent<Image>();
            vipImage = refs["Vip"].GetComponent<Image>();
            userName = refs["UserName"].GetComponent<Text>();
            signatureText = refs["SignatureText"].GetComponent<Text>();
            gradeSum = refs["GradeSum"].GetComponent<Text>();
            levelIcon = refs["LevelIcon"].GetComponent<Image>();
            awardCount = refs["AwardCount"].GetComponent<Text>();
            vipLevelImage = refs["UserLevel"].GetComponent<Image>();
            mainRectTransform = refs["MainView"].GetComponent<RectTransform>();
            guide = refs["Guide"];
        }

        /// <summary>
        /// Snaps the main view back to the top (anchored Y 0, zero duration) every time the page is
        /// enabled.
        /// </summary>
        private void OnEnable()
        {
            mainRectTransform.DOAnchorPosY(0, 0);
        }

        public override async void OnInitDataStart()
        {
            MainCanvasHelper.Instance.SetMarkDisplay();
            await RefreshUserData();
            base.OnInitDataStart();
        }

        public override void OnAppearEnd()
        {
            base.OnAppearEnd();
        }

        /// <summary>
        /// Shows the page guide only on the first visit, marking it complete as it is shown.
        /// </summary>
        private void Guide()
        {
            if (!SettingService.Instance.IsGuideComplete(compute_target.MINE))
            {
                SettingService.Instance.SetGuideComplete(compute_target.MINE);
                guide.SetActive(true);
            }
        }

        /// <summary>
        /// Fetches user data once and passes null to each refresh so they reuse it instead of
        /// fetching again; RefreshUserInfo also updates the balance. A failed fetch logs and leaves
        /// every field as it was. A user who is not logged in gets a placeholder name and a toast.
        /// </summary>
        private async Task RefreshUserData()
        {
            if (UserService.Instance.IsLogin())
            {
                userData = await UserInfoService.Instance.GetUserData();
                if (userData == null)
                {
                    Debugger.Log("未获取到我的数据");
                    return;
                }
                await RefreshUserInfo(null);
                await RefreshUserIcon(null);
                await RefreshUserLevel(null);
                await RefreshUserAward();
                CoreMgr.Instance.AddController<MineOrderFrameCtrl>("MineOrderFrameCtrl").ExecuteCommand("UpdateOrderSum");
            }
            else
            {
                userName.text = "未登陆";
                TipManager.Instance.Toast("请先登陆");
            }
        }

        /// <summary>
        /// A null event uses the cached userData, while SetPersonalInfoEvent fetches it again. An
        /// empty signature gets a fixed placeholder line.
        /// </summary>
        private async Task RefreshUserInfo(SetPersonalInfoEvent evt)
        {
            if (evt != null)
            {
                userData = await UserInfoService.Instance.GetUserData();
            }

            if (userData == null)
            {
                return;
            }
            userName.text = userData.nickname;

            if (string.IsNullOrEmpty(userData.signature))
            {
                signatureText.text = "这家伙太懒了，什么也没有留下";
            }
            else
                signatureText.text = userData.signature;
            vipImage.material = UserService.Instance.PayCode == PayCode.Gold ? null : GrayMaterial;
            await RefreshUserGrade(null);

        }

        /// <summary>
        /// Shows the amount of gold_id 1, or 0 when golds is null or has no such entry; with no
        /// userData the text is left unchanged. The gradeSum check uses Unity's object test, so a
        /// destroyed Text is skipped. LotteryGui publishes RefreshUserGradeEvent from its back
        /// button, so this balance follows spins.
        /// </summary>
        private async Task RefreshUserGrade(RefreshUserGradeEvent evt)
        {
            if (evt != null)
            {
                userData = await UserInfoService.Instance.GetUserData();
            }
            if (gradeSum)
            {
                int userGold = 0;
                if (userData != null)
                {
                    if (userData.golds != null)
                    {
                        for (int i = 0; i < userData.golds.Length; i++)
                        {
                            if (userData.golds[i].gold_id == 1)
                            {
                                userGold = userData.golds[i].amount;
                                break;
                            }
                        }
                    }
                    
                    gradeSum.text = userGold.ToString();
                }
            }
                
        }

        /// <summary>
        /// Loads the level icon from the server and picks the badge from levelTexs by level_id, so
        /// levelTexs needs an entry for every level_id the server sends. Nothing changes when
        /// play_level is null.
        /// </summary>
        private async Task RefreshUserLevel(RefreshMineLevelEvent evt)
        {
            if (evt != null)
            {
                userData = await UserInfoService.Instance.GetUserData();
            }
            if (userData != null && userData.play_level != null)
            {
                Texture2D tex = await AssetCacheService.Instance.LoadTexture2DFromServer(userData.play_level.mine_level_icon);
                UnityUtils.ChangeImageSprite(levelIcon, tex);
                UnityUtils.ChangeImageSprite(vipLevelImage, levelTexs[userData.play_level.level_id]);
            }

        }

        /// <summary>
        /// Resolves the avatar from headimg through UserInfoService; skipped when there is no user
        /// data.
        /// </summary>
        private async Task RefreshUserIcon(RefreshUserIconEvent evt)
        {
            if (evt != null)
            {
                userData = await UserInfoService.Instance.GetUserData();
            }
            if (userData == null)
            {
                return;
            }
            Texture2D tex = await UserInfoService.Instance.GetHeadImg(userData.headimg);
            UnityUtils.ChangeImageSprite(userImage, tex);
        }

        /// <summary>
        /// The voucher count is refreshed on every call, but the AwardPanel is created, opened and
        /// hooked to "refreshMineAward" only the first time, so the observer is added once per
        /// page.
        /// </summary>
        private async Task RefreshUserAward()
        {
            awardCount.text = string.Format("我的兑换券 {0}张", await awardService.GetAwardCount());

            if (awardPanel == null)
            {
                GameObjectRef refs = GetComponent<GameObjectRef>();
                awardPanel = await GuiManager.Instance.CreateUIGameObject<AwardPanel>(refs["AwardView"].transform, true, true);
                CoreMgr.Instance.AddObserver("refreshMineAward", RefreshAward);
                await awardPanel.Open(false);
            }
        }

        /// <summary>
        /// Removes the observer added in RefreshUserAward, so the notification no longer reaches a
        /// destroyed page.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            CoreMgr.Instance.RemoveObserver("refreshMineAward", RefreshAward);
        }

        /// <summary>
        /// Handles "refreshMineAward", which LotteryGui posts when a spin lands on a prize: it
        /// reloads the voucher count and opens the award panel again.
        /// </summary>
        private async void RefreshAward(object[] args)
        {
            awardCount.text = string.Format("我的兑换券 {0}张", await awardService.GetAwardCount());
            await awardPanel.Open(false);
        }

        private void UserInfoFrame_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            if (UserService.Instance.IsLogin())
            {
                GuiManager.Instance.Open<SetUserInfoGui>();
            }
            else
            {
                TipManager.Instance.Toast("请先登陆");
            }
        }

        public void GradeFrame_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            GuiManager.Instance.Open<LotteryGui>();
        }

        private void Shop_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
        }

        private void MyAwardFrame_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            GuiManager.Instance.Open<AllAwardGui>();
        }

        private void MyLevel_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            GuiManager.Instance.Open<PlayLevelGui>();
        }

        private void HaveNewMessage(NewMessageEvent evt)
        {
            NewMessageView.HaveNewMessaga();
        }

        /// <summary>
        /// Guests, as reported by IsVisitor(true), cannot open settings or mail.
        /// </summary>
        private void SettingEntry_OnClick(GameObject obj)
        {
            if (VisitorService.Instance.IsVisitor(true)) return;
            GuiManager.Instance.Open<UserSettingGui>();

        }

        private void EmailEntry_OnClick(GameObject obj)
        {
            if (VisitorService.Instance.IsVisitor(true)) return;
            GuiManager.Instance.Open<EmailGui>();
        }

        /// <summary>
        /// Gold payers open the travel report; others are sent to the VIP benefits page instead.
        /// </summary>
        private void Report_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            if (UserService.Instance.PayCode == PayCode.Gold)
                GuiManager.Instance.Open<TravelReportGui>();
            else 
                GuiManager.Instance.Open<VipInterestsGui>();
        }
        private void Vip_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            GuiManager.Instance.Open<VipInterestsGui>();
        }

    }



}
