/*
 * Saves or shares a captured image. The WeChat and QQ buttons share to WeChat Moments or QZone,
 * the download button saves to the device gallery, and both back buttons invoke BackAcion. A
 * preset Texture and ImagePath are used when Texture is set; otherwise CaptureScreenService
 * captures ShotRect first. Sharing goes through a ThirdShareGui created once under this panel, and
 * its success, cancel and fail events are forwarded to the public callbacks. ForbiddenShare blocks
 * repeated taps for 1.5 seconds, and disabling the panel clears Texture and ImagePath.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using cn.sharesdk.unity3d;
using FensaBex.Common;
using static FensaBex.Common.Delegates;
using UnityEngine;
using UnityEngine.UI;
using Vuforia;
using uFrame.Kernel;

namespace TaldeTec {
 
    public class SharePanel : uFrameComponent {

        #region Properties
        
        /// <summary>
        /// Write-only. True sets the panel height to FullSize (381) and shows the reward view;
        /// false sets RewardSize (279) and hides it.
        /// </summary>
        public bool HasReward {
            set {
                var v2 = _panelRect.sizeDelta;
                v2.y = value ? FullSize : RewardSize;

                _panelRect.sizeDelta = v2;
                _rewardView.SetActive(value);
            }
        }
        #endregion

        #region Variables

        [HideInInspector]
        public Rect ShotRect; //指定截图范围

        public Action ShareCallback;
        public Action ShareFailCallback;
        public Action ShareCancleCallback;
        public Action BackAcion; //点击非界面上的返回任何返回，都执行该回调

        public NotifierShare OnShare;

        // 是否隐藏保存到文件系统
        public bool HasNoSave;

        [HideInInspector]
        public Texture2D Texture;

        [HideInInspector]
        public string ImagePath;

        [SerializeField]
        private Text _rewardTxt;

        [SerializeField]
        private RectTransform _panelRect;

        [SerializeField]
        private GameObject _rewardView;

        /// <summary>
        /// Keyed by button GameObject name so Share_OnClick can find the platform from the clicked
        /// object. The two buttons need distinct names, or Dictionary.Add throws.
        /// </summary>
        private readonly Dictionary<string, PlatformType> _platformTypesMap = new Dictionary<string, PlatformType>();
        
        private ThirdShareGui _thirdShareGui;
        private PlatformType _platformType;
        private GameObject _weiboBtn;
        public bool HasWeiBo;

        private const float FullSize = 381f;
        private const float RewardSize = 279;
        
        // 是否禁止分享与保存
        private bool _isForbiden = false;

        #endregion


        #region UnityMethods

        void Awake() {
            var refs = GetComponent<GameObjectRef>();
            _rewardTxt = refs["Reward"].GetComponent<Text>();
            _weiboBtn = refs["ShareWeiboBtn"];
            _platformTypesMap.Add(refs["ShareQQBtn"].name,PlatformType.QZone);
            _platformTypesMap.Add(refs["ShareWXBtn"].name,PlatformType.WeChatMoments);

            EventTriggerListener.Get(refs["ShareWXBtn"]).OnClick += Share_OnClick;
            EventTriggerListener.Get(refs["ShareQQBtn"]).OnClick += Share_OnClick;
            EventTriggerListener.Get(refs["DownloadBtn"]).OnClick += OnDownloadCall;
            EventTriggerListener.Get(refs["OtherBack"]).OnClick += o => BackAcion?.Invoke();
            EventTriggerListener.Get(refs["Cancle"]).OnClick += o => BackAcion?.Invoke();

                // HasNoSave and HasWeiBo are read only here, so they must be set before the
                // component wakes; later changes have no effect on the buttons.
                refs["DownloadBtn"].SetActive(!HasNoSave);
            _weiboBtn.SetActive(HasWeiBo);
        }

        void OnEnable() {
            // Each enable clears the tap block, so a reopened panel accepts taps at once.
            _isForbiden = false;
        }
        
        private void OnDisable()
        {
            Texture = null;
            ImagePath = null;
        }

        private IEnumerator ForbiddenShare() {
            _isForbiden = true;
            // Share and download taps are both ignored while this flag is set.
            yield return new WaitForSeconds(1.5f);
            _isForbiden = false;
        }

        #endregion



        #region PrivateMethods

        private void OnDownloadCall(GameObject obj) {
            AudioManager.Instance.PlayAudio("click");
            if(_isForbiden)
                return;
            StartCoroutine(ForbiddenShare());
            // With a preset Texture the image is saved directly. Otherwise a screenshot of
            // ShotRect is taken and saved in DownLoadFinishShot; the file name is the current time
            // from CaptureScreenService plus .png.
            if (Texture != null) {
                var path = CaptureScreenService.Instance.GetCurTime() + ".png";
                NativeGallery.SaveImageToGallery(Texture, Application.productName, path, SaveDCIMFinish);
                return;
            }

            CaptureScreenService.Instance.SetScreenShot(ShotRect, DownLoadFinishShot);
        }

        private void DownLoadFinishShot(string path, Texture2D texture2D) {
            var texturePath = CaptureScreenService.Instance.GetCurTime() + ".png";
            NativeGallery.SaveImageToGallery(texture2D, Application.productName, texturePath,SaveDCIMFinish); //保存到DCIM
        }

        private void SaveDCIMFinish(string code) {
            StartCoroutine(DelayToast());
            // A finished save lifts the tap block early; the toast appears 1.5 seconds later.
            _isForbiden = false;
        }

        private IEnumerator DelayToast() {
            yield return new WaitForSeconds(1.5f);
            TipManager.Instance.Toast("保存到本地相册");
        }

        private void Share_OnClick(GameObject obj) {
            AudioManager.Instance.PlayAudio("click");
            if(_isForbiden)
                return;
            StartCoroutine(ForbiddenShare());
            // The clicked button's name selects the platform from _platformTypesMap.
            Share(_platformTypesMap[obj.name]);
        }

        private async void Share(PlatformType type)
        {
            // With no OnShare handler, sharing proceeds. With a handler, it proceeds only when the
            // awaited handler returns true.
            if (OnShare == null || await OnShare())
            {
                // Stored first, because with a screenshot InitShare runs later from FinishShot and
                // reads _platformType then.
                _platformType = type;
                if (Texture == null)
                    CaptureScreenService.Instance.SetScreenShot(ShotRect, FinishShot);
                else
                    InitShare(ImagePath);

        }
        }
        
        private void FinishShot(string v1, Texture2D texture2) {
            InitShare(v1);
        }

        private async void InitShare(string v1) {
            // The share GUI is created and its events subscribed only once; later shares reuse it,
            // so the forwarding handlers are not added again.
            if (_thirdShareGui == null) {
                _thirdShareGui = await GuiManager.Instance.CreateUIGameObject<ThirdShareGui>(transform);
                _thirdShareGui.shareSuccess += OnShareSuccess;
                _thirdShareGui.shareCancel += OnShareCancle;
                _thirdShareGui.shareFail += OnShareFail;
            }

            _thirdShareGui.SetPlatformType(new List<PlatformType> {PlatformType.QZone, PlatformType.WeChatMoments });
            // Only the image content type and the image path are filled in; the other text
            // arguments are empty.
            _thirdShareGui.SetCommonArgs((int) ContentType.Image, "", "", "", "", "", "", v1);
            _thirdShareGui.InitData(_platformType);
        }
        
        private void OnShareSuccess() {
            ShareCallback?.Invoke();
        }
        private void OnShareFail() {
            ShareFailCallback?.Invoke();
        }

        private void OnShareCancle() {
            ShareCancleCallback?.Invoke();
        }
      
        public void SetReward(string num) {
            _rewardTxt.text = num;
        }

        #endregion
    }
}
