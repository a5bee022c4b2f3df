/*
 * Runs an exploration scene's character dialog. Once the arguments are set, OnInitDataStart loads
 * the role, its dialog lines and the user before RoleDisplay plays a timed intro of the role's
 * text, model, name and tag. Taps on the content background call OnClick, which stops voice audio
 * and moves _curDialogNums on to the next line. DialogInitBack lays out each line by speaker,
 * starts the text typing, spawns background effects and plays voice audio. The audio end callbacks
 * advance by themselves, either at once or after one second. Closing stops audio and resumes
 * background music, and disappearing removes the click handlers the intro added.
 */
using FensaBex.Common;
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using DG.Tweening;
using FensaBex.UFrameComponent;

namespace TaldeTec
{
    public class RoleDialogGui : BaseGui
    {
        UserDataDto user;
        private GameObject _dialogRoles;
        private GameObject _dialogEffects;
        private Text _roleName;
        private Text _roleContent;
        private Image _dialogBG;
        private Image _dialogContextBG;
        private Image _curDialogRole;
        private Text _tagText;
        private Text _roleDialogName;
        private GameObject _tag;
        private GameObject _dialogNameBG;
        private GameObject _dialogComeon;
        private Text _continueBtnText;
        private GameObject _roleModel;
        private GameObject _dialogRoleModel;
        private GameObject _playAudio;
        private TextureFrame playTexture;

        private ExploreRoleDto _roleItem;
        private List<ExploreRoleDialogDto> _roleDialogItems;
        private ExploreEventService _exploreEventService;
        private int _exploreId;
        /// <summary>
        /// Index of the line on screen; -1 means the intro is showing and no dialog line has been
        /// reached yet.
        /// </summary>
        private int _curDialogNums = -1;
        private AudioHelper audioHelper;
        private Timer roleContextTimer;
        /// <summary>
        /// Kept so OnDisappearStart can kill the intro before its pending callbacks fire on a
        /// hidden screen.
        /// </summary>
        private Sequence _introSeq;
        /// <summary>
        /// Which '|' segment of the current line's typing effect is running.
        /// </summary>
        private int indexDialog;
        private string[] dialogs;

        /// <summary>
        /// Holds one-shot timers borrowed for delayed background effects.
        /// </summary>
        List<Timer> timers = new List<Timer>();

        public override void Init()
        {
            base.Init();
            this._exploreEventService = uFrame.Kernel.uFrameKernel.Container.Resolve<ExploreEventService>();
            // All child references are looked up by key in GameObjectRef, and the context box,
            // play icon and portrait start hidden.
            var refs = GetComponent<GameObjectRef>();
            _dialogRoles = refs["DialogRoles"].gameObject;
            _curDialogRole = refs["CurDialogRole"].GetComponent<Image>();
            _curDialogRole.transform.localScale = Vector3.zero;
            _dialogEffects = refs["RoleDialogEffect"].gameObject;
            _dialogBG = refs["DialogBG"].GetComponent<Image>();
            _dialogContextBG = refs["ContextBG"].GetComponent<Image>();
            _dialogContextBG.gameObject.SetActive(false);
            _roleName = refs["RoleName"].GetComponent<Text>();
            _roleContent = refs["Content"].GetComponent<Text>();
            _tagText = refs["TagText"].GetComponent<Text>();
            _roleDialogName = refs["DialogName"].GetComponent<Text>();
            _tag = refs["Tag"].gameObject;
            _playAudio = refs["PlayAudio"];
            _playAudio.SetActive(false);
            playTexture = _playAudio.GetComponent<TextureFrame>();
            _dialogNameBG = refs["DialogNameBG"].gameObject;
            _dialogComeon = refs["RoleDialogComeon"].gameObject;
            _continueBtnText = _dialogComeon.GetComponentInChildren<Text>();
            EventTriggerListener.Get(refs["BackBtn"]).OnClick += (o) =>
            {
                AudioManager.Instance.PlayAudio(AudioClips.click.ToString(), false);//返回音频
                GuiManager.Instance.Close(this);
            };
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // Reset on each open so a reused screen starts the dialog from the first line.
            _curDialogNums = -1;
            this._exploreId = (int)args[0];
        }

        public override async void OnInitDataStart()
        {
            // Background music and auto voice are stopped before the dialog plays its own audio;
            // Close resumes the background music.
            this.Publish<PauseMusicEvent>(new PauseMusicEvent());
            CoreMgr.Instance.GetController<AutoVoiceCtrl>("AutoVoiceCtrl").ExecuteCommand("Voice_StopPlayAudio");

            // The role, dialog lines and user are awaited before base.OnInitDataStart and
            // RoleDisplay, so the intro reads loaded data.
            _roleItem = await this._exploreEventService.GetRoleByExploreId(this._exploreId);
            _roleDialogItems = await this._exploreEventService.GetExploreRoleDialogByExploreId(this._exploreId);

            user = await UserInfoService.Instance.GetUserData();

            //设置对话框背景
            if (_roleItem != null)
            {
                // The dialog background is replaced only when a role was found; otherwise the
                // existing sprite stays.
                UnityUtils.ChangeImageSprite(_dialogBG, await AssetCacheService.Instance.LoadTexture2DFromServer(_roleItem.dialog_bg));
            }

            base.OnInitDataStart();
            RoleDisplay();
        }

        public override void OnDisappearStart()
        {
            base.OnDisappearStart();
            // Killing the sequence stops intro callbacks from running later, including the one
            // that subscribes the click handlers.
            _introSeq?.Kill();
            _introSeq = null;
            if (_roleModel != null)
            {
                _roleModel.gameObject.SetActive(false);
            }
            if (_dialogNameBG != null)
            {
                // Moves the name banner off screen to x 1000 at once, with a zero duration.
                _dialogNameBG.transform.rectTransform().DOAnchorPosX(1000, 0);
            }
            if (_dialogContextBG.gameObject != null)
            {
                // RoleDisplay subscribes OnClick each time it runs, so removing it here stops
                // handlers from piling up over reopenings.
                EventTriggerListener.Get(_dialogContextBG.gameObject).OnClick -= OnClick;
            }

            if (_dialogComeon != null)
            {
                EventTriggerListener.Get(_dialogComeon).OnClick -= OnClick;
            }
        }

        public override void Close()
        {
            base.Close();
            if(audioHelper!=null)
            {
                audioHelper.Stop();
                audioHelper = null;
            }
            AudioManager.Instance.PlayBackGroundMusic();
        }

        /// <summary>
        /// Any click stops the current voice, but only a tap on the content background advances the
        /// dialog.
        /// </summary>
        void OnClick(GameObject obj)
        {
            if (audioHelper != null)
            {
                audioHelper.Stop();
                audioHelper = null;
            }
            if (obj == _dialogContextBG.gameObject)
            {
                // The coroutine was started by its name in AudioEndCallBack, which is what lets it
                // be stopped by name here, so a manual tap does not also advance a second time one
                // second later.
                StopCoroutine("AudioEnd");
                StartDialogDisplay();
                DialogDisplay();
            }
        }
        void RoleDisplay()
        {
            playTexture.gameObject.SetActive(false);
            _dialogComeon.SetActive(false);
            _dialogNameBG.SetActive(false);
            _curDialogRole.transform.localScale = Vector3.zero;
            _tag.SetActive(false);
            _tagText.text = "";
            _roleName.text = "";
            _roleContent.text = "";
            // PrependInterval pushes everything already in the sequence later, so the steps run in
            // reverse order of the intervals: intro text and role name at 1.9 s (0.5+0.3+0.8+0.3),
            // the name shrinks from 2x until 2.2 s, then the tag and the continue button with the
            // click handlers at 2.2 s.
            var seq = DOTween.Sequence();
            _introSeq = seq;
            seq.PrependInterval(0.3f);
            seq.AppendCallback(() =>
            {
                _dialogContextBG.gameObject.SetActive(true);
                this._roleContent.text = this._roleItem?.intro;
            });
            seq.PrependInterval(0.8f);
            seq.AppendCallback(() =>
            {
                CreateRole();
                _roleName.transform.localScale = Vector3.one * 2;
                this._roleName.text = this._roleItem?.name;
            });
            seq.Append(_roleName.transform.DOScale(1, 0.3f));
            seq.PrependInterval(0.3f);
            seq.AppendCallback(() =>
            {
                _tag.SetActive(true);
                _tagText.text = _roleItem?.tag;
            });
            seq.PrependInterval(0.5f);
            seq.AppendCallback(() =>
            {
                _dialogComeon.SetActive(true);
                EventTriggerListener.Get(_dialogContextBG.gameObject).OnClick += OnClick;
                EventTriggerListener.Get(_dialogComeon).OnClick += OnClick;
            });

            // Runs on its own timer outside the sequence and sounds at 1.5 s whether or not the
            // intro is still running.
            UniRxUtils.Delay(1.5f, () =>
            {
                AudioManager.Instance.PlayAudio("seal", false);
            }, gameObject);
        }

        /// <summary>
        /// Loads the role model into the roles container for the current scenic area; it returns
        /// without a model when no role was loaded.
        /// </summary>
        async void CreateRole(System.Action callback = null)
        {
            if (_roleItem == null)
            {
                return;
            }
            _roleModel = await GameOjbectTools.ResourseGameObjectArea(string.Format("area_{0}", LBSService.Instance.CityScenicsCode.id), _roleItem.model_name, _dialogRoles.transform, Vector3.zero, true);
            _roleModel.name = "Role";
            _roleModel.SetLayer(5);
            // Scaled to 60 and moved to layer 5 so the model shows at UI size on the UI layer.
            _roleModel.transform.localScale = new Vector3(60, 60, 60);
            _roleModel.SetActive(true);
            if(!string.IsNullOrEmpty(_roleItem.intro_anination))
            {
                // The intro animation is played on the model's first child, which must carry the
                // Animator.
                _roleModel.transform.GetChild(0).GetComponent<Animator>().Play(_roleItem.intro_anination);
            }
            callback?.Invoke();
        }


        /// <summary>
        /// Switches from the intro layout to the dialog layout by hiding the role name, tag, model
        /// and audio icon and showing the name banner and effects.
        /// </summary>
        private void StartDialogDisplay()
        {
            _roleName.text = "";
            _continueBtnText.text = "点击继续";
            _tag.SetActive(false);
            if (_roleModel != null)
            {
                _roleModel.SetActive(false);
            }
            _playAudio.SetActive(false);
            _dialogNameBG.transform.localScale = Vector3.one;
            _dialogNameBG.SetActive(true);
            _dialogEffects.SetActive(true);
            _curDialogRole.transform.localScale = Vector3.zero;
        }

        private void DialogDisplay()
        {
            if (this._roleDialogItems == null)
            {
                return;
            }
            _curDialogNums++;
            if (_curDialogNums < this._roleDialogItems.Count)
            {
                _curDialogRole.transform.localScale = Vector3.zero;
                DialogInitBack(this._roleDialogItems[_curDialogNums]);
            }
            else
            {
                _curDialogNums = -1;
                GuiManager.Instance.Close(this);
            }
        }

        private async void DialogInitBack(ExploreRoleDialogDto data)
        {
            if (this._roleDialogItems == null || data == null)
            {
                return;
            }
            // The typing effect starts before the portrait icon is awaited, so text may already be
            // appearing while the image loads.
            SetDialogAffects(data.content, data.context_affects);
            await ResourceUtils.ShowIcon(_curDialogRole, data.role_image_name);
            //根据说话者改变界面
            if (data.role_id == 0)
            {
                _curDialogRole.rectTransform.DOAnchorPosX(-36, 0);
                _dialogNameBG.transform.rectTransform().DOAnchorPosX(-191, 0);

                this._roleDialogName.text = this._roleItem?.name;
            }
            else
            {
                if (user == null)
                {
                    // Without user data this returns before the portrait, text, effects and audio
                    // are set, leaving the line half drawn.
                    return;
                }
                _curDialogRole.rectTransform.DOAnchorPosX(369, 0);
                _dialogNameBG.transform.rectTransform().DOAnchorPosX(203, 0);

                _roleDialogName.text = this.user.nickname;
            }
            _curDialogRole.transform.localScale = Vector3.one;
            // Sets the full text here, and a running typing timer then overwrites it tick by tick.
            _roleContent.text = data.content;
            ChangeBGEffect(data.effects);
            SetDialogAudio(data);
        }

        void SetDialogAudio(ExploreRoleDialogDto data)
        {
            if (!string.IsNullOrEmpty(data.audio))
            {
                ChangeAudioIconPos();
                _playAudio.SetActive(true);
                playTexture.Pause = false;
                // The last line, or a line whose next line has the same speaker, goes on right
                // after its audio; when the speaker changes, AudioEndCallBack waits one second
                // first.
                if (_curDialogNums + 1 == _roleDialogItems.Count)
                {
                    audioHelper = AudioManager.Instance.PlayMusic(data.audio, true, false, false, AudioContinue);
                }
                else
                {
                    if(data.role_id == _roleDialogItems[_curDialogNums + 1].role_id)
                    {
                        audioHelper = AudioManager.Instance.PlayMusic(data.audio, true, false, false, AudioContinue);
                    }
                    else
                    {
                        audioHelper = AudioManager.Instance.PlayMusic(data.audio, true, false, false, AudioEndCallBack);
                    }
                }
            }
        }

        //改变音频位置
        void ChangeAudioIconPos()
        {
            string s = _roleContent.text;
            // Puts the play icon just after the last character of the content text, moved 0.2
            // world units to the right.
            _playAudio.transform.position = UnityUtils.GetPosAtText(ScreenManager.MainCanvas, _roleContent, s.Length) + Vector3.right * 0.2f;
        }

        void AudioEndCallBack()
        {
            playTexture.Pause = true;
            // Coroutines cannot start on an inactive object, so a screen hidden before the audio
            // ended does not auto-advance.
            if (gameObject.activeSelf)
            {
                StartCoroutine("AudioEnd");
            }
        }

        void AudioContinue()
        {
            playTexture.Pause = true;
            OnClick(_dialogContextBG.gameObject);
        }

        IEnumerator AudioEnd()
        {
            yield return new WaitForSeconds(1);
            OnClick(_dialogContextBG.gameObject);
        }

        void SetDialogAffects(string context, string affects)
        {
            // Any previous typing timer is detached and returned first so its callbacks cannot
            // write over the new line.
            if (roleContextTimer != null)
            {
                roleContextTimer.onTimer = null;
                roleContextTimer.onTimerComplete = null;
                TimerManager.Instance.ReturnTimer(roleContextTimer);
                roleContextTimer = null;
            }
            if (string.IsNullOrEmpty(affects))
            {
                _roleContent.text = context;
            }
            else
            {
                // With, for example, affects "10,0.1|5,0.2", there are two segments that run one
                // after another, each on its own timer.
                dialogs = affects.Split('|');
                indexDialog = 0;
                UpdateDialogAffect();
            }
        }

        void UpdateDialogAffect()
        {
            // Each segment gives an int count and an invariant-culture float, both passed to
            // BorrowTimer; bad input throws here.
            string[] strs = dialogs[indexDialog].Split(',');
            int count = int.Parse(strs[0]);
            float time = float.Parse(strs[1], System.Globalization.CultureInfo.InvariantCulture);
            roleContextTimer = TimerManager.Instance.BorrowTimer(time, count);
            roleContextTimer.Play();
            roleContextTimer.onTimer = OnRoleContextTimer;
            roleContextTimer.onTimerComplete = OnRoleContextTimerComplete;
        }

        void OnRoleContextTimer()
        {
            string start = "";
            if (indexDialog >= 1)
            {
                start = dialogs[indexDialog - 1];
            }
            // Shows the previous segment in full (only that one, not every earlier one) followed
            // by the first count characters of the current segment, using the timer's count field
            // as the length.
            _roleContent.text = start + dialogs[indexDialog].Substring(0, roleContextTimer.count);
        }

        void OnRoleContextTimerComplete()
        {
            // When a segment finishes, the next one starts; after the last one the timer is left
            // as it is.
            if (indexDialog + 1 < dialogs.Length)
            {
                indexDialog += 1;
                UpdateDialogAffect();
            }
        }
        async void ChangeBGEffect(string info)
        {
            if (string.IsNullOrEmpty(info))
            {
                return;
            }
            // Each '|' entry is "name,animation,delay,x,y"; delay and position are parsed from it,
            // and the effect is spawned under the effects container.
            List<string> infos = new List<string>(info.Split('|'));
            List<string> strs;
            for (int i = 0; i < infos.Count; i++)
            {
                //name,动画名称,delay（秒）,x,y
                strs = new List<string>(infos[i].Split(','));
                // These are declared inside the loop, so each delayed lambda captures its own
                // values and not the last entry's.
                string name = strs[0];
                string animation = strs[1];
                float delay = float.Parse(strs[2], System.Globalization.CultureInfo.InvariantCulture);
                int posX = int.Parse(strs[3]);
                int posY = int.Parse(strs[4]);
                if (delay <= 0)
                {
                    GameObject go = await GameOjbectTools.RourseGameObjectLocal(name, _dialogEffects.transform, new Vector3(posX, posY, 0), true);
                    // Effects are scaled to 100 times the screen scale so they match the canvas
                    // size.
                    go.transform.localScale = Vector3.one * 100 * ScreenManager.screenLocalScale;
                    go.GetComponent<Animator>().Play(animation);
                }
                else
                {
                    // A positive delay borrows a one-shot timer that loads and plays the effect
                    // when it fires; the timer is kept in timers.
                    Timer timer = TimerManager.Instance.BorrowTimer(delay, 1);
                    timers.Add(timer);

                    //加载模型
                    timers[timers.Count - 1].onTimer += async () =>
                    {
                        GameObject go = await GameOjbectTools.RourseGameObjectLocal(name, _dialogEffects.transform, new Vector3(posX, posY, 0), true);
                        go.transform.localScale = Vector3.one * 100 * ScreenManager.screenLocalScale;
                        go.GetComponent<Animator>().Play(animation);
                    };
                    timer.Play();
                }
            }
        }

        void RemoveTimers()
        {
            if (timers == null)
            {
                return;
            }
            // Goes backwards so that RemoveAt does not shift entries the loop has not reached yet.
            for (int i = timers.Count - 1; i >= 0; i--)
            {
                if (timers[i] != null)
                {
                    TimerManager.Instance.ReturnTimer(timers[i]);
                    timers.RemoveAt(i);
                }
            }
        }
    }
}
