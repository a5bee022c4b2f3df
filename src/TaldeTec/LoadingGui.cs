/*
 * Shows the loading screen while asset bundles initialise. It starts a looping background
 * animation and then ResourceService's bundle setup. When the finish event arrives, it fades in
 * the second background and then publishes CheckForUpdatesCompleteEvent. Progress events are
 * forwarded to OnProgressValueChanged.
 */
using FensaBex.Common;
using FensaBex.UFrameComponent;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using DG.Tweening;
using uFrame.Kernel;

namespace TaldeTec
{
    public class LoadingGui : uFrameComponent
    {
        private RectTransform    progressRect;
        private Text             progressText;
        private RectTransform    sliderLeft;
        private Image            backGround1;
        private GameObject       backGround2;
        private Timer            timer;
        private int              countdown;
        private const int        countDown = 3;
        public object OnCancel { get; private set; }

        private Sequence mySequence;

        private bool enableClick = true;

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            GameObjectRef refs = GetComponent<GameObjectRef>();
            progressText = refs["ProgressNum"].GetComponent<Text>();
            progressRect = progressText.rectTransform;
            sliderLeft   = refs["Left"].GetComponent<RectTransform>();
            backGround1  = refs["Background"].GetComponent<Image>();
            backGround2  = refs["Background2"].gameObject;

            progressRect.anchoredPosition3D = sliderLeft.anchoredPosition3D;

            // Subscriptions are made before InitAssetBundles is called, so events it raises are
            // not missed.
            this.OnEvent<InitAssetBundlesProgressChangeEvent>().Subscribe(evt =>
            {
                OnProgressValueChanged(evt.Value);
            });

            this.OnEvent<InitAssetBundlesFinished>().Subscribe(evt =>
            {
               // Freezes the background sequence, then fades Background2's image to full alpha
               // over one second; the next stage is published only when the fade completes.
               mySequence.timeScale = 0;
                backGround2.GetComponent<Image>().DOFade(1,1).onComplete = () =>
                {
                    Publish(new CheckForUpdatesCompleteEvent());
                };
            });

            // Runs before InitAssetBundles so that mySequence exists when the finish handler sets
            // its timeScale.
            ChangeBackGround();
            ResourceService.Instance.InitAssetBundles();
        }

        protected override void OnDestroy()
        {
            mySequence.timeScale = 0;
            enableClick = true;
        }

        /// <summary>
        /// Builds the sequence once and resumes it on later calls. Background2 moves to local Y 650
        /// over 8 seconds, then swings between there and 530 every 5 seconds with InOutQuart easing
        /// for 100000 yoyo loops.
        /// </summary>
        void ChangeBackGround()
        {
            if (mySequence == null)
            {
                var tween1 = backGround2.transform.DOLocalMoveY(650, 8);
                var tween2 = backGround2.transform.DOLocalMoveY(530, 5).SetLoops(100000, LoopType.Yoyo).SetEase(Ease.InOutQuart);

                mySequence = DOTween.Sequence();
                mySequence.Append(tween1).Append(tween2);
            }
            mySequence.timeScale = 1;
        }
        void OnProgressValueChanged(float value)
        {
        }
    }
}
