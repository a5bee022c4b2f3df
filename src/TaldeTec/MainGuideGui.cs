/*
 * Runs a three-page swipe guide. Update detects a drag that starts on the panel, ToAddFingerAction
 * picks a direction, and Prev or Next slide the page strip and the indicator bar with DOTween
 * while doAni blocks input. The confirm button appears only on the last page. It and the close
 * button both record guide 8 as complete, close this GUI and, while a login is in progress, open
 * the package guide.
 */
using System;
using UnityEngine;
using DG.Tweening;
using HedgehogTeam.EasyTouch;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;

namespace TaldeTec
{
    public class MainGuideGui : BaseGui
    {
        [SerializeField] private GameObject panel;
        [SerializeField] private GameObject knowBtn;
        [SerializeField] private GameObject CloseBtn;
        /// <summary>
        /// Touch state: NULL when idle, TOUCH while tracking a press on the panel, ADD after a
        /// swipe has fired until release.
        /// </summary>
        private readonly int FINGER_STATE_TOUCH = 1;
        private readonly int FINGER_STATE_ADD = 2;
        private int fingerTouchState;
        private readonly int FINGER_STATE_NULL = 0;
        /// <summary>
        /// Swipe threshold is 5% of screen width, e.g. 54 px on a 1080 px wide screen. Init
        /// reads Screen.width when the guide is set up.
        /// </summary>
        float fingerActionSensitivity;
        private float fingerBeginX = 0;
        private float fingerBeginY = 0;
        private float fingerCurrentX = 0;
        private float fingerCurrentY = 0;
        private float fingerSegmentX = 0;
        private float fingerSegmentY = 0;


        private bool doAni = false;
        private const float time = 0.3f;
        /// <summary>
        /// Indicator bar step and page width in local units; pages 0..2 map the bar x to -30, 20,
        /// 70 and the strip x to 0, -500, -1000.
        /// </summary>
        private const float barSpace = 50f;
        private const float posSpace = 500f;
        /// <summary>
        /// Current page, kept within 0..2 by Prev and Next.
        /// </summary>
        private int index = 0;
        private GameObject touchGo;
        private RectTransform curBar;
        private RectTransform pos;

        public override void Init()
        {
            base.Init();
            fingerTouchState = FINGER_STATE_NULL;
            fingerActionSensitivity = (float)(int)Screen.width * 0.05f;
            index = 0;
            var relativity = GetComponent<GameObjectRef>();
            curBar = relativity["CurBar"].transform.rectTransform();
            pos = relativity["Pos"].transform.rectTransform();
            // Both handlers record guide 8 as complete before closing, then call LoginUserPackage.
            EventTriggerListener.Get(knowBtn).OnClick += o =>
            {
                AudioManager.Instance.PlayAudio("click");
                SettingService.Instance.SetGuideComplete(8);
                GuiManager.Instance.Close(this);
                LoginUserPackage();
            };
            EventTriggerListener.Get(CloseBtn).OnClick += o =>
            {
                AudioManager.Instance.PlayAudio("click");
                SettingService.Instance.SetGuideComplete(8);
                GuiManager.Instance.Close(this);
                LoginUserPackage();

            };
            // Hidden until Next reaches the last page.
            knowBtn.SetActive(false);
        }

        private void LoginUserPackage()
        {
            // The package guide opens only while LoginNow is set; PackageGuideGui clears that flag
            // when it closes.
            if (UserService.Instance.LoginNow)
            {
                GuiManager.Instance.Open<PackageGuideGui>();
            }
        }

        void Update()
        {
            // Input is ignored until the running slide's OnComplete clears doAni, or at once if
            // Prev or Next hit a boundary.
            if (doAni)
            {
                return;
            }

            if (Input.GetMouseButtonDown(0))
            {
                touchGo = EasyTouch.instance.GetFirstUIElement(Input.mousePosition);
                // Only a press whose first UI element is the panel starts a swipe.
                if (touchGo != null && touchGo.Equals(panel))
                {
                    fingerTouchState = FINGER_STATE_TOUCH;
                    fingerBeginX = Input.mousePosition.x;
                    fingerBeginY = Input.mousePosition.y;
                }
            }
            if (fingerTouchState == FINGER_STATE_TOUCH)
            {
                fingerCurrentX = Input.mousePosition.x;
                fingerCurrentY = Input.mousePosition.y;
                fingerSegmentX = fingerCurrentX - fingerBeginX;
                fingerSegmentY = fingerCurrentY - fingerBeginY;
            }
            // Squared lengths avoid a square root: a drag of (50, 20) gives 2900 < 2916 and does
            // not fire on a 1080 px screen.
            if (fingerTouchState == FINGER_STATE_TOUCH && fingerSegmentX * fingerSegmentX + fingerSegmentY * fingerSegmentY > (fingerActionSensitivity * fingerActionSensitivity))
            {
                ToAddFingerAction();
            }
            // Release resets the state so the next press can start a new swipe.
            if (Input.GetMouseButtonUp(0))
            {
                fingerTouchState = FINGER_STATE_NULL;
                touchGo = null;
            }
        }

        void ToAddFingerAction()
        {
            fingerTouchState = FINGER_STATE_ADD;
			//判断方向
			if (Mathf.Abs(fingerSegmentX) > Mathf.Abs(fingerSegmentY))
			{
				// On a tie X is zeroed, so an exact diagonal counts as vertical.
				fingerSegmentY = 0f;
			}
			else
			{
				fingerSegmentX = 0f;
			}
			// Only a mainly rightward drag goes back; a leftward drag or any mainly vertical drag
			// calls Next.
			if (!(fingerSegmentY > 0f) && fingerSegmentX > 0f)
			{
				//向前滑动
                doAni = true;
				Prev();
			}
			else
			{
                doAni = true;
				Next();
			}
        }

        void Prev()
        {
            // On the first page nothing moves, so doAni is cleared here; otherwise input would
            // stay blocked.
            if (index <= 0)
            {
                doAni = false;
                return;
            }
            index--;
            
            // Going back from page 1 to page 0 moves the bar to -30 and the strip to 0.
            var moveTo = -30 + index * barSpace;
            curBar.DOLocalMoveX(moveTo, time);
            var point = index * posSpace;
            pos.DOLocalMoveX(-point, time).OnComplete(() =>
            {
                doAni = false;
                // Leaving the last page hides the confirm button again.
                knowBtn.SetActive(false);
            });
        }
        void Next()
        {
            // On the last page further swipes do nothing except release the animation lock.
            if (index >= 2)
            {
                doAni = false;
                return;
            }
            index++;
            var moveTo = -30 + index * barSpace;
            curBar.DOLocalMoveX(moveTo, time);
            var point = index * posSpace;
            pos.DOLocalMoveX(-point, time).OnComplete(() =>
            {
                // The confirm button appears only after the slide to page 2 has finished.
                if (index == 2)
                {
                    knowBtn.SetActive(true);
                }
                doAni = false;
            });
        }
    }
}
