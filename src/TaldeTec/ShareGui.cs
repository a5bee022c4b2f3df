/*
 * Builds the share screen around one picture. SetArgs copies the picture given in args[0] into the
 * share frame, stamps the current date, refreshes the user icon and, when args[1] is present, the
 * explore info. Init binds the user and explore view models and starts creating the SharePanel,
 * whose callbacks report completed figure shares and whose ShotRect marks the frame's area on
 * screen. OpenOtherUi keeps one child view per ShareFatherType, hiding the last shown one before
 * showing the requested one, and SetArgs hides it again when the screen is reused.
 */
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using FensaBex.UFrameComponent;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    public class ShareGui : BaseGui
    {
        public enum ShareFatherType
        {
            None,
            FigureShare,
            ArPhoto
        }

        /// <summary>
        /// Child views created by OpenOtherUi, keyed by type; each is created once and then reused.
        /// </summary>
        private readonly Dictionary<ShareFatherType, uFrameComponent> _childsMap = new Dictionary<ShareFatherType, uFrameComponent>();

        public UserIconView UserIconView;
        public UserInfoView UserInfoView;
        public ExploreInfoView ExploreInfoView;

        private UserInfoController _userInfoController;
        private RectTransform _shareBgRect;
        private Image _shareImage;
        private Text _time;
        private Transform _otherUiParent;
        /// <summary>
        /// Type whose child was requested last; starts at None, which never gets a map entry.
        /// </summary>
        private ShareFatherType _lastShareFatherType;

        /// <summary>
        /// Invoked after the base handling each time the screen starts disappearing.
        /// </summary>
        public Action BackCallback;


        public override void Init()
        {
            base.Init();

            _userInfoController = uFrameKernel.Container.Resolve<UserInfoController>();
            UserInfoView.ViewModelObject = _userInfoController.Create("UserInfo");
            ExploreInfoView.ViewModelObject = uFrameKernel.Container.Resolve<ExploreInfoController>().Create("ExploreInfo");


            GameObjectRef refs = GetComponent<GameObjectRef>();
            _otherUiParent = refs["OtherUi"].transform;
            _time = refs["Time"].GetComponent<Text>();

            _shareBgRect = refs["ShareFrame"].GetComponent<RectTransform>();
            _shareImage = refs["ShareImage"].GetComponent<Image>();

            // CreateSharePanel is async void and not awaited, so Init returns before the panel
            // exists and before its callbacks and ShotRect are set.
            CreateSharePanel(refs);
            refs["AndroidIcon"].SetActive(true);
            refs["IosIcon"].SetActive(false);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            //切换类型  先隐藏当前的
            if (_childsMap.ContainsKey(_lastShareFatherType))
            {
                _childsMap[_lastShareFatherType].gameObject.SetActive(false);
            }

            _time.text = DateTime.Now.ToString("yyyy年M月dd日");

            if (args.Length > 0 && args[0] != null)
            {
                //如果是 我们自己传进来的
                if (args[0].GetType() == typeof(Image))
                {
                    Image shareSpriteImage = args[0] as Image;

                    _shareImage.overrideSprite = shareSpriteImage.overrideSprite;

                }

                if (args[0].GetType() == typeof(Sprite))
                {
                    Sprite sprite = (Sprite)args[0];
                    _shareImage.overrideSprite = sprite;
                }
                //如果是 texture2d 图片
                if (args[0].GetType() == typeof(Texture2D))
                {
                    Texture2D shareTexture = (Texture2D)args[0];

                    UnityUtils.ChangeImageSprite(_shareImage, shareTexture);
                }


                // Runs for any non-null args[0], even one that matched no branch, sizing the image
                // to its current sprite.
                _shareImage.SetNativeSize();
            }

            //刷新日期和数据
            UserIconView.RefreshData();

            if (args.Length > 1)
            {
                // args[1] must be a boxed int or the cast throws.
                ExploreInfoView.ExecuteRefresh((int)args[1]);
            }
        }


        public override void OnDisappearStart()
        {
            base.OnDisappearStart();

            BackCallback?.Invoke();
        }


        public override void Close()
        {
            base.Close();
        }

        public override async void OnInitDataStart()
        {
            // User info is loaded into the view's UserInfo before the base data flow starts.
            await _userInfoController.GetUserInfo(UserInfoView.UserInfo);
            base.OnInitDataStart();
        }

        private async void CreateSharePanel(GameObjectRef refs)
        {
            var sharePanel = await GuiManager.Instance.CreateUIGameObject<SharePanel>(refs["Bottom"].transform);
            sharePanel.HasReward = false;
            sharePanel.OnShare = async delegate () { return true; };

            sharePanel.ShareCallback = async delegate ()
            {
                Debugger.Log("分享成功！！");
                // A successful share reports a Figure share completion to ActivityShareService.
                await ActivityShareService.Instance.GetCompleteShare(ShareType.Figure);
            };

            sharePanel.ShareFailCallback = delegate () { Debugger.Log("分享失败！！"); };
            sharePanel.ShareCancleCallback = delegate ()
            {
                Debugger.Log("分享取消！！");
            };

            //返回
            sharePanel.BackAcion = delegate ()
            {
                AudioManager.Instance.PlayAudio("exit");
                GuiManager.Instance.Close(this);
            };

            // ShotRect centres the frame in the canvas, raised by 90, then shifts by half the
            // safe-area imbalance: with a 1080x1920 canvas, an 800x1200 frame and zero margins, x
            // = (1080 - 800) * 0.5 = 140 and y = (1920 - 1200) * 0.5 + 90 = 450; a right margin of
            // 40 would move x to 120.
            float x = (ScreenManager.MainCanvasSize.x - _shareBgRect.sizeDelta.x) * 0.5f;
            float y = (ScreenManager.MainCanvasSize.y - _shareBgRect.sizeDelta.y) * 0.5f + 90;
            x -= (SafeAreaPanel.RightMagin - SafeAreaPanel.LeftMagin) * 0.5f;
            y -= (SafeAreaPanel.TopMagin - SafeAreaPanel.BottomMagin) * 0.5f;
            sharePanel.ShotRect = new Rect(Mathf.CeilToInt(x), Mathf.CeilToInt(y), _shareBgRect.rect.width, _shareBgRect.rect.height);
        }
        
        public async void OpenOtherUi(ShareFatherType type,params object[] parameter)
        {
            if (!_childsMap.ContainsKey(type))
            {
                // The holder object is named after the type and placed under OtherUi at zero
                // offset and unit scale.
                GameObject parentGo=new GameObject(type.ToString());
                parentGo.transform.SetParent(_otherUiParent);
                RectTransform rect = parentGo.AddComponent<RectTransform>();
                rect.anchoredPosition = Vector2.zero;
                rect.localScale = Vector3.one;

                uFrameComponent childGui = null;
                switch (type)
                {
                    case ShareFatherType.FigureShare:
                        childGui = await GuiManager.Instance.CreateUIGameObject<FigureShareInfoView>(parentGo.transform);
                        break;
                    // Only FigureShare produces a child; for ArPhoto or None nothing is added to
                    // the map, so the show step below is skipped.
                    case ShareFatherType.ArPhoto:
                        break;
                }

                if (childGui != null)
                {
                    _childsMap.Add(type,childGui);
                }
            }
            //先关闭上一个
            if (type != _lastShareFatherType)
            {
                if (_childsMap.ContainsKey(_lastShareFatherType))
                {
                    _childsMap[_lastShareFatherType].gameObject.SetActive(false);
                }
            }
            //再打开下一个
            if (_childsMap.ContainsKey(type))
            {
                // The parameters are passed on every call, including when an existing child is
                // reused.
                _childsMap[type].SetData(parameter);
                _childsMap[type].gameObject.SetActive(true);
            }

            _lastShareFatherType = type;

        }
    }
}
