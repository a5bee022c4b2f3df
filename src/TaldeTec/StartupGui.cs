/*
 * Runs the splash screen: it sizes the background, fades out the logo, and switches to the loading
 * screen once both the fade and the kernel load have finished, in whichever order they arrive.
 */
using FensaBex.Common;
using FensaBex.UFrameComponent;
using UnityEngine;
using UnityEngine.UI;
using GameObject = UnityEngine.GameObject;
using DG.Tweening;
using uFrame.Kernel;

namespace TaldeTec
{
    public class StartupGui : uFrameComponent
    {
        private bool isAnimationReady;
        private bool isKernelLoaded;
        private GameObjectRef refs;
        protected override void Start()
        {
            base.Start();
            refs = GetComponent<GameObjectRef>();
            
            var width = Screen.width;
            var height = Screen.height;
            var radio = (float)width / height;
            
            var moba = (float)750 / 1334;

            // Scales the square background against a 750x1334 reference ratio. For example, a
            // 1125x2436 screen gives 0.4618 / 0.5622 = 0.8214, so each side is 1334 / 0.8214 ≈
            // 1624.
            var backRadio = radio / moba;

            refs["Bg"].transform.GetComponent<RectTransform>().sizeDelta = new Vector2(1334 / backRadio, 1334 / backRadio);
            refs["Logo"].GetComponent<Image>().DOFade(0, 2.5f).OnComplete(() =>
            {
                isAnimationReady = true;
                CheckAsync();
            });
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            isKernelLoaded = true;
            CheckAsync();
        }

        void CheckAsync()
        {
            // This is called from both completions, and only the later one passes the check and
            // swaps Bg and the video for LoadingGui.
            if (isAnimationReady && isKernelLoaded && isKernelLoaded)
            {
                refs["Bg"].gameObject.SetActive(false);
                refs["VideoPlayerGui"].gameObject.SetActive(false);
                refs["LoadingGui"].gameObject.SetActive(true);
            }
        }
    }
}
