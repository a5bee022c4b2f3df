/*
 * Extends the generated figure-detail view so that it reacts to view-model changes for one figure.
 * It loads server textures into the big, placeholder and small icons, and shows or hides the
 * explore name and dialog button by figure type. It also shows a guide and sets up the music
 * player. IsObtainChanged stores the obtained flag, and FigureTypeChanged reads it, so the guide
 * can only appear if obtained was set to true before the type change arrives. Several handlers are
 * async void, so their texture loads finish after the handler returns.
 */
using System;
using System.Threading.Tasks;
using FensaBex.Common;
using UnityEngine.UI;

namespace TaldeTec
{
    using UnityEngine.EventSystems;
    using uFrame.MVVM.Views;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Bindings;
    using System;
    using UnityEngine;
    using uFrame.IOC;
    using UniRx;
    //这个类没有被生成，但它可以被扩展或用于开发目的
    //这个类将是基类的一个特化，它有一些用于额外的ui反应
    public class FigureDetailGuiView : FigureDetailGuiViewBase
    {
        /// <summary>
        /// Filled only by SetImage, from FigureDetailGui.FigurePictures rather than from a bound
        /// property.
        /// </summary>
        [SerializeField] private Image _figureSmallIcon;
        [SerializeField] private Image _figureBigIcon;
        /// <summary>
        /// Gets the same texture as _figureBigIcon in ImagesChanged and is hidden and shown
        /// together with it.
        /// </summary>
        [SerializeField] private Image _nullFigureIcon;
        [SerializeField] private GameObject _arBtn;
        [SerializeField] private GameObject _exploreName;
        [SerializeField] private GameObject _dialogBtnGo;
        [SerializeField] private FigureMusicPlay musicPlayer;
        [SerializeField] private FigureDetailGuide guide;
        [SerializeField] private Transform musicPlayerParent;
        /// <summary>
        /// Stays null, or keeps its previous texture, until ShareImageChanged's load completes for
        /// a non-empty path, so readers must handle null.
        /// </summary>
        public Texture2D ShareTexture = null;
        
        /// <summary>
        /// Last value received by IsObtainChanged; FigureTypeChanged reads it to decide whether to
        /// show the guide.
        /// </summary>
        private bool isObtain;

        void Awake()
        {
            // Clicking the dialog button plays the click sound and opens RoleDialogGui with
            // FigureDetailGui.ExploreId.
            EventTriggerListener.Get(_dialogBtnGo).OnClick += o =>
            {
                AudioManager.Instance.PlayAudio("click");
                GuiManager.Instance.Open<RoleDialogGui>(FigureDetailGui.ExploreId);
            };
        }

        private void OnDisable()
        {
            // Stops playback when the view is disabled, but only if a player is assigned and
            // currently playing.
            if(musicPlayer!=null&&musicPlayer._isPlay)
            {
                musicPlayer.Stop();
            }
        }

        public override async void ImagesChanged(string arg1)
        {
            base.ImagesChanged(arg1);
            // Turns the two-character sequence backslash-n from the data into real line breaks,
            // after the base handler has run.
            _BriefInput.text = _BriefInput.text.Replace("\\n", "\n");
            _NullBriefInput.text = _NullBriefInput.text.Replace("\\n", "\n");
            // A null or empty path leaves both images and their scale untouched, so a zero scale
            // set by HideFigureImage stays in place.
            if(!string.IsNullOrEmpty(arg1))
            {
                // The same path is loaded twice, once for each image; SetNativeSize resizes each
                // image to its new sprite.
                UnityUtils.ChangeImageSprite(_figureBigIcon,
                    await AssetCacheService.Instance.LoadTexture2DFromServer(arg1));
                _figureBigIcon.SetNativeSize();
                UnityUtils.ChangeImageSprite(_nullFigureIcon, await AssetCacheService.Instance.LoadTexture2DFromServer(arg1));
                _nullFigureIcon.SetNativeSize();
                // Scale is set back to one only after both loads finish, which undoes
                // HideFigureImage.
                _figureBigIcon.transform.localScale = Vector3.one;
                _nullFigureIcon.transform.localScale = Vector3.one;
            }
        }

        public void HideFigureImage()
        {
            // Hides the images by scaling them to zero instead of deactivating them; an
            // ImagesChanged call with a non-empty path shows them again.
            _figureBigIcon.transform.localScale = Vector3.zero;
            _nullFigureIcon.transform.localScale = Vector3.zero;
        }

        public override async void ShareImageChanged(string arg1)
        {
            base.ShareImageChanged(arg1);
            if (!string.IsNullOrEmpty(arg1))
            {
                // Assigned only after the await completes, so ShareTexture may still be null right
                // after this handler returns.
                ShareTexture= await AssetCacheService.Instance.LoadTexture2DFromServer(arg1);
            }
        }

        /// <summary>
        /// Unlike the handlers, this can be awaited; it does nothing when FigurePictures is null or
        /// empty.
        /// </summary>
        public async Task SetImage()
        {
            var path = FigureDetailGui.FigurePictures;
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            UnityUtils.ChangeImageSprite(_figureSmallIcon,
                await AssetCacheService.Instance.LoadTexture2DFromServer(path));
        }

        public override void FigureTypeChanged(int arg1)
        {
            base.FigureTypeChanged(arg1);
            // Type 1 shows the name and the dialog button, type 2 shows only the name, and any
            // other value hides both.
            _exploreName.SetActive(arg1 == 1 || arg1 == 2);
            _dialogBtnGo.SetActive(arg1 == 1);
            // Types 0 and 3 never show the guide; other types go on to the obtained check.
            if (arg1 == 0 || arg1 == 3)
            {
                return;
            }

            if (isObtain)
            {
                // Shown only when obtained; ShowGuide receives true for type 1 and false for every
                // other type that reaches here, such as 2.
                guide.ShowGuide(arg1 == 1);
            }
        }
        
        public override void IsObtainChanged(bool arg1)
        {
            base.IsObtainChanged(arg1);
            isObtain = arg1;
        }

        public override async void AudioChanged(string arg1)
        {
            base.AudioChanged(arg1);
            // If no player is assigned in the scene, this logs an error and leaves the audio
            // unset.
            if (musicPlayer == null)
            {
                Debugger.LogError("musicPlayer还未创建！！");
                return;
            }
            // A null or empty audio path hides the player; a non-empty path shows it and passes
            // the path on through SetData.
            musicPlayer.gameObject.SetActive(!string.IsNullOrEmpty(arg1));
            if(musicPlayer.gameObject.activeSelf)
            {
                musicPlayer.SetData(arg1);
            }
        }
    }
}
