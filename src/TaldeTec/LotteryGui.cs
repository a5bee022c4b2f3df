/*
 * Runs a prize wheel screen: on data start it loads the wheel's prizes and the spend rule once,
 * then shows the user's coin balance. A click on the pointer, or on the guide's Rect, requests a
 * draw from AwardService, spins the disc with DOTween to the slot the server picked, and when the
 * tween ends opens either the prize panel or the no-prize panel. _isClick is the shared busy flag:
 * it is false from the draw request until the spin completes, and it gates new clicks, where the
 * balance is read from and the back button. Panels are hidden by parking them at _closeFramePos
 * rather than by deactivating them. The record screen moves this whole screen away and back
 * through EnterLotteryEvent and ExitLotteryEvent.
 */
using System.Collections.Generic;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.UFrameComponent;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using UniRx;
using System.Threading.Tasks;

namespace TaldeTec
{
    public class LotteryGui : BaseGui
    {
        #region 属性
        /// <summary>
        /// Wheel slots in order; slot i is filled from _awardList[i], so the server list needs at
        /// least as many entries as there are slots.
        /// </summary>
        public LotteyItem[] AwardItemList;
        private List<LotteryItemDto> _awardList;
        /// <summary>
        /// Parallel to AwardItemList, with one entry per slot; NullAwardImage stands in when a slot
        /// has no texture, so a draw's _index picks the matching icon.
        /// </summary>
        private List<Texture2D> _awardIcons = new List<Texture2D>();
        public Texture2D NullAwardImage;
        
        
        private const string headName = "幸运转盘";
        #endregion

        #region 字段

        /// <summary>
        /// Extra full turns added to every spin on top of the turn needed to reach the target slot.
        /// </summary>
        public int TurnAroundSum = 5;
        /// <summary>
        /// Spin duration in seconds for a normal draw.
        /// </summary>
        public float AroundTime = 7;
        private Transform _disc;
        /// <summary>
        /// Slot index of the latest draw result as sent by the server; it indexes AwardItemList,
        /// _awardIcons and _awardList alike.
        /// </summary>
        private int _index;
        /// <summary>
        /// Degrees per slot, 360 divided by the slot count with integer division.
        /// </summary>
        private int _rotateAngle;
        /// <summary>
        /// 360 minus the disc's angle after the last spin, or 0 before any spin; DiscRotation uses
        /// it to turn the previous position back out.
        /// </summary>
        private float _startAngle;
        /// <summary>
        /// True when idle; false from a draw request until the spin's completion callback, which
        /// blocks further draws.
        /// </summary>
        private bool _isClick = true;

        /// <summary>
        /// Off-screen parking spot; panels and the selector are hidden by moving here and shown by
        /// moving them to their on-screen position.
        /// </summary>
        private readonly Vector3 _closeFramePos = new Vector3(-1300, 0, 0);

        private readonly Vector3 _selectPos = new Vector3(0, 216, 0);

        private GameObject _selectBg;

        private LotteyLight _lotteyLight;
        private Text _gradeText;

        private GameObject _getAwardFrame;
        private Image _getAwardIcon;

        private Transform _nullAward;
        private Transform _haveAward;
        private GameObject _aroundEffect;
        private GameObject _clickEffect;
        private Text _haveAwardText;
        private Text ruleText;

        private Transform _select;

        private string _lotteryBack1 = "神奇币不足";
        private string _lotteryBack2 = "未知错误";

        private string lotteryUseGrade = "2.每次转转需消耗{0}神奇币";

        /// <summary>
        /// Result of the current draw; it is reset to null on each click so the back button can
        /// tell a pending request from a running spin.
        /// </summary>
        private LotteryAwardDto userAwardDto;

        private GameObject _guide;

        #endregion
        #region Init
        public override void Init()
        {
            base.Init();
            GameObjectRef refs = GetComponent<GameObjectRef>();
            OpenUiGameobject(refs);
            _disc = refs["Disc"].transform;

            _nullAward = refs["NullAward"].transform;
            _haveAward = refs["HaveAward"].transform;

            _selectBg = refs["SelectBg"];
            _getAwardFrame = refs["GetAwardObj"];

            _aroundEffect = refs["zp_guang"];
            _clickEffect = refs["anniu"];

            _guide = refs["Guide"];
            _select = refs["Select"].transform;

            _lotteyLight = refs["Lights"].GetComponent<LotteyLight>();


            _getAwardIcon = refs["GetAwardIcon"].GetComponent<Image>();
            _haveAwardText = refs["HaveAwardText"].GetComponent<Text>();

            ruleText = refs["RuleText"].GetComponent<Text>();
            _gradeText = refs["GradeSum"].GetComponent<Text>();
            // Both the pointer and the guide's Rect start a draw; Rect_Click also hides the guide
            // first.
            EventTriggerListener.Get(refs["Pointer"]).OnClick += Click_LotteryBtn;
            EventTriggerListener.Get(refs["NextBtn"]).OnClick += NextBtn_Click;
            EventTriggerListener.Get(refs["GetAwardBtn"]).OnClick += GetAwardBtn_Click;
            EventTriggerListener.Get(refs["RecordBtn"]).OnClick += Record_Click;
            EventTriggerListener.Get(refs["GradeBg"]).OnClick += GradeBg_Click;
            EventTriggerListener.Get(refs["Rect"]).OnClick += Rect_Click;
            _clickEffect.SetActive(true);
            // The record screen publishes these events to slide this screen away and back.
            this.OnEvent<EnterLotteryEvent>().Subscribe(EnterRecord);
            this.OnEvent<ExitLotteryEvent>().Subscribe(ExitRecord);

            refs["RuleText1"].GetComponent<Text>().text = "1.每次转转都要重新开始";
        }

        public override void Open()
        {
            base.Open();
            AudioManager.Instance.PauseBackMusic();
        }

        /// <summary>
        /// Prizes are loaded before the balance and before base finishes the data phase, because
        /// the wheel layout depends on them.
        /// </summary>
        public override async void OnInitDataStart()
        {
            await GetAwards();
            await RefreshGrade();
            base.OnInitDataStart();
        }

        public override void OnAppearEnd()
        {
            base.OnAppearEnd();
            SelectShow();
            Guide();
        }

        /// <summary>
        /// Shows the amount of the coin with gold_id 1, or "0" when there is no such entry or no
        /// user data. During a draw (_isClick false) it fetches fresh data from the server so the
        /// spent coins show; when idle it reuses the cached mUserInfo, and only if that has a golds
        /// array.
        /// </summary>
        async Task RefreshGrade()
        {
            string userGold = "0";
            UserDataDto user = null;
            if (!_isClick)
            {
                user = await UserInfoService.Instance.GetUserData();
            }
            else
            {
                if (UserInfoService.Instance.mUserInfo != null && UserInfoService.Instance.mUserInfo.golds != null)
                {
                    user = UserInfoService.Instance.mUserInfo;
                }
            }

            if (user == null)
            {
                _gradeText.text = userGold;
                return;
            }

            for (int i = 0; i < user.golds.Length; i++)
            {
                if (user.golds[i].gold_id == 1)
                {
                    userGold = user.golds[i].amount.ToString();
                    break;
                }
            }
            _gradeText.text = userGold;
        }

        private void Rect_Click(GameObject obj)
        {
            _guide.SetActive(false);

            Click_LotteryBtn(null);
        }

        /// <summary>
        /// On appear, hides the selector while a result frame is still open from an earlier spin;
        /// otherwise it puts the selector at its on-screen spot.
        /// </summary>
        private void SelectShow()
        {
            if (_getAwardFrame.activeSelf)
            {

                _select.localPosition = _closeFramePos;

            }
            else
            {
                _select.localPosition = _selectPos;
            }
        }

        /// <summary>
        /// Restores background music, stops the light flicker, drops the highlight and parks both
        /// result panels; the back handler calls it before it decides whether to close.
        /// </summary>
        private void CloseInit()
        {
            AudioManager.Instance.PlayBackGroundMusic();
            _lotteyLight.StopLightFilcker();
            _selectBg.SetActive(false);

            _nullAward.localPosition = _closeFramePos;
            _haveAward.localPosition = _closeFramePos;
        }
        private async void OpenUiGameobject(GameObjectRef refs)
        {
            GuiHeader header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform, true, true);
            header.DoClose = false;
            // The grade refresh event and CloseInit run on every back press, even when the close
            // is then refused. When busy, a null userAwardDto means the draw request has not
            // returned yet, so closing is blocked with a toast; once a result is stored, the
            // screen closes even mid-spin.
            header.BackHandle = () =>
            {
                this.Publish(new RefreshUserGradeEvent());
                CloseInit();
                if (_isClick)
                {
                    GuiManager.Instance.Close(this);
                }
                else
                {
                    if (userAwardDto == null)
                    {
                        TipManager.Instance.Toast("正在抽奖！");
                        return;
                    }
                    GuiManager.Instance.Close(this);
                }
            };
            header.Init(this, headName, GuiHeader.BackType.Normal);
        }
        /// <summary>
        /// Shows the guide only the first time; the guide is marked complete as it is shown, so
        /// later opens skip it.
        /// </summary>
        private void Guide()
        {
            if (!SettingService.Instance.IsGuideComplete(compute_target.mine))
            {
                SettingService.Instance.SetGuideComplete(compute_target.mine);
                _guide.SetActive(true);
            }
        }
        /// <summary>
        /// Runs once: ruleText stays empty until a successful load fills it, so an open whose prize
        /// list comes back null tries again next time. Each slot's SetData is awaited in turn, and
        /// its texture or NullAwardImage is appended to _awardIcons in slot order.
        /// </summary>
        private async Task GetAwards()
        {
            if (string.IsNullOrEmpty(ruleText.text))
            {
                _startAngle = 0;
                _awardList = await AwardService.Instance.GetLotteryAllAwardHph();
                if (_awardList == null)
                    return;
                var num = await GradeService.Instance.SpendGoldFunction(UseFunctionType.Lottery);
                ruleText.text = string.Format(lotteryUseGrade, num);
                for (int i = 0; i < AwardItemList.Length; i++)
                {
                    Texture2D tex = await AwardItemList[i].SetData(_awardList[i]);

                    if (tex == null)
                        _awardIcons.Add(NullAwardImage);
                    else
                        _awardIcons.Add(tex);
                }
                // For example, 8 slots give 45; a count that does not divide 360 is truncated, so
                // 7 slots give 51.
                _rotateAngle = 360 / AwardItemList.Length;
            }
        }
        /// <summary>
        /// Starts a draw. The busy flag is set before the await, so a second click during the
        /// request is ignored. A null result or a negative id ends the attempt and clears the flag:
        /// null shows the unknown-error message, a negative id the not-enough-coins one.
        /// </summary>
        private async void Click_LotteryBtn(GameObject obj)
        {
            if (!_isClick)
                return;
            _isClick = false;
            userAwardDto = null;
            AudioManager.Instance.PlayAudio("click");
            // This is only a warning; the request is still sent.
            if (!SocketHelper.Instance.IsClient)
                TipManager.Instance.Toast("网络连接异常");
            LotteryAwardDto itemResult = await AwardService.Instance.GetLotteryPhp();
            if (itemResult == null)
            {
                TipManager.Instance.Toast(_lotteryBack2);
                _isClick = true;
                return;
            }
            if (itemResult.id < 0)
            {
                TipManager.Instance.Toast(_lotteryBack1);
                _isClick = true;
                return;
            }
            userAwardDto = itemResult;
            ShowLottery(itemResult);
        }
        /// <summary>
        /// Prepares the wheel for a spin. It hides the selector and highlight, stops the flicker
        /// and pointer effect and takes the slot from the result; for a real prize (id &gt; 0) it
        /// also fills the prize panel. isClose true makes the spin instant. For a normal spin, the
        /// balance refresh runs while _isClick is still false, so it reads from the server.
        /// </summary>
        private async void ShowLottery(LotteryAwardDto itemResult, bool isClose = false)
        {
            _select.localPosition = _closeFramePos;
            _selectBg.SetActive(false);
            _index = itemResult.index;
            if (itemResult.id > 0)
                AwardIcon();
            _lotteyLight.SetLightFlicker(false);
            _clickEffect.SetActive(false);
            AudioManager.Instance.PlayAudio("lottery_turntable");


            if (isClose)
            {
                DiscRotation(itemResult.id, 0);
            }
            else
            {
                DiscRotation(itemResult.id, AroundTime);
            }
            await RefreshGrade();
        }

        /// <summary>
        /// Returns an integer from minimum up to but not including maximum, as Unity's integer
        /// Random.Range does.
        /// </summary>
        private int GetRandomNumber(int minimum, int maximum)
        {
            return Random.Range(minimum, maximum);
        }
        private void DiscRotation(int awardId, float aroundTime)
        {
            // This rotation is relative (LocalAxisAdd). -(360 - _startAngle) turns the disc back
            // to zero, -(360 - _index * _rotateAngle) lands it on the slot, and TurnAroundSum adds
            // full turns. Example with 45° slots and TurnAroundSum 5: a first spin to index 2
            // gives -270 - 360 - 1800 = -2430 and ends at 90°. _startAngle then becomes 270, so a
            // spin to index 5 gives -135 - 90 - 1800 = -2025 and ends at 225°.
            float angle = -(360 - _index * _rotateAngle) - (360 - _startAngle) - 360 * TurnAroundSum;
            _aroundEffect.SetActive(true);
            // On completion it stores the new _startAngle, lights the highlight only for a real
            // prize, opens the result frame and only then clears the busy flag.
            _disc.DOLocalRotate(new Vector3(0, 0, angle), aroundTime, RotateMode.LocalAxisAdd).SetEase(Ease.InOutCubic).OnComplete(delegate
            {
                _startAngle = 360 - _index * _rotateAngle;
                _aroundEffect.SetActive(false);
                _selectBg.SetActive(awardId > 0);
                _lotteyLight.SetLightFlicker(true);
                OpenAwardFrame(awardId);
                _isClick = true;
            });
        }
        /// <summary>
        /// Kills any running tween and snaps the disc to zero, setting _startAngle to 0 to match.
        /// It then opens the result frame for awardId and frees the wheel, as a normal completion
        /// would.
        /// </summary>
        private void ResetDisc(int awardId)
        {
            _disc.DOKill();
            _disc.DOLocalRotate(Vector3.zero, 0, RotateMode.Fast);
            _startAngle = 0;
            _aroundEffect.SetActive(false);
            _selectBg.SetActive(false);
            _lotteyLight.SetLightFlicker(true);
            OpenAwardFrame(awardId);
            _isClick = true;
        }

        /// <summary>
        /// _index must fall within _awardIcons and _awardList. The text places the count before the
        /// unit, so name A, num 3 and unit B give the prefix followed by A3B.
        /// </summary>
        private void AwardIcon()
        {
            if (_awardIcons == null)
                return;

            UnityUtils.ChangeImageSprite(_getAwardIcon, _awardIcons[_index]);

            _haveAwardText.text = string.Format("获得{0}{2}{1}", _awardList[_index].name, _awardList[_index].unit,
                            _awardList[_index].num);
        }

        /// <summary>
        /// awardId 0 shows the no-prize panel; any other id shows the prize panel and plays its
        /// sound. A positive id also posts "refreshMineAward", which MineGui observes to reload its
        /// voucher count and award panel.
        /// </summary>
        private void OpenAwardFrame(int awardId)
        {
            if (awardId == 0)
            {
                _nullAward.localPosition = Vector3.zero;
                _haveAward.localPosition = _closeFramePos;
            }
            else
            {
                AudioManager.Instance.PlayAudio("lottery_award");
                _haveAward.localPosition = Vector3.zero;
                _nullAward.localPosition = _closeFramePos;
            }

            if (awardId > 0)
                CoreMgr.Instance.PostNotification("refreshMineAward");
            
            _getAwardFrame.SetActive(true);


            
        }

        /// <summary>
        /// Closes the no-prize frame and returns the wheel to its ready look.
        /// </summary>
        private void NextBtn_Click(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            _getAwardFrame.SetActive(false);
            _nullAward.localPosition = _closeFramePos;
            _clickEffect.SetActive(true);
            _select.localPosition = _selectPos;
        }

        /// <summary>
        /// Closes the prize frame, and also drops the slot highlight that DiscRotation lit for a
        /// prize.
        /// </summary>
        private void GetAwardBtn_Click(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            _getAwardFrame.SetActive(false);
            _haveAward.localPosition = _closeFramePos;
            _clickEffect.SetActive(true);
            _select.localPosition = _selectPos;
            _selectBg.SetActive(false);
        }

        private async void Record_Click(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            await GuiManager.Instance.OpenAsync<LotteryRecordGui>();
        }

        /// <summary>
        /// Publishes EnterLotteryEvent once the task screen has opened, which moves this screen
        /// off-screen behind it.
        /// </summary>
        private async void GradeBg_Click(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            await GuiManager.Instance.OpenAsync<GradeTaskTypeGui>();
            this.Publish(new EnterLotteryEvent());

        }

        /// <summary>
        /// Moves the whole screen off-screen while the record screen covers it; ExitRecord moves it
        /// back.
        /// </summary>
        private void EnterRecord(EnterLotteryEvent evt)
        {
            this.transform.localPosition = _closeFramePos;
        }

        private void ExitRecord(ExitLotteryEvent evt)
        {
            this.transform.localPosition = Vector3.zero;
        }
        #endregion
    }
}
