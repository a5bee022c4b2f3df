/*
 * First-use guide with three swipeable pages. Awake places the images one screen width apart.
 * Update follows a press that starts on panel. Once the drag passes 5% of the screen width,
 * ToAddFingerAction takes the dominant axis and calls Prev or Next, which tween imagesPos and the
 * current-page bar. doAni blocks all input until a tween completes.
 */
using HedgehogTeam.EasyTouch;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using FensaBex.UFrameComponent;

namespace TaldeTec
{
    /// <summary>
    /// 首次使用引导界面
    /// </summary>
    public class FirstGuideGui : BaseGui
    {
        [SerializeField] private GameObject panel;
        [SerializeField] private Image[] images;
        [SerializeField] private RectTransform imagesPos;
        [SerializeField] private GameObject bars;

        /// <summary>
        /// NULL means idle, TOUCH means tracking a drag, and ADD means a swipe was already used for
        /// this press and no more are taken until release.
        /// </summary>
        int fingerTouchState;
        readonly int FINGER_STATE_NULL = 0;
        readonly int FINGER_STATE_TOUCH = 1;
        readonly int FINGER_STATE_ADD = 2;
        float fingerActionSensitivity;
        float fingerBeginX;
        float fingerBeginY;
        float fingerCurrentX;
        float fingerCurrentY;
        float fingerSegmentX;
        float fingerSegmentY;
        GameObject touchGo;

        bool doAni;
        float space;
        const float time = 0.3f;

        int index;
        
        RectTransform curBar;
        
        private void Awake()
        {
            fingerTouchState = FINGER_STATE_NULL;
            // On a 1080-wide screen the swipe threshold is 54 pixels and each page is 1080 apart.
            fingerActionSensitivity = Screen.width * 0.05f;
            space = Screen.width;
            var pos = Vector2.zero;
            index = 0;
            // With a width of 1080, the images sit at x = 0, 1080 and 2160.
            for (int i = 0; i < images.Length; i++)
            {
                pos.x = i * space;
                images[i].rectTransform.anchoredPosition = pos;
            }
        }

        public override void Init()
        {
            base.Init();
            var go = GetComponent<GameObjectRef>();

            curBar = go["CurBar"].transform.rectTransform();
            EventTriggerListener.Get(go["Btn"]).OnClick += (o) =>
            {
                AudioManager.Instance.PlayAudio("click");
                GuiManager.Instance.Close(this);
            };
        }

        void Update()
        {
            if (doAni)
            {
                return;
            }

            if (Input.GetMouseButtonDown(0))
            {
                touchGo = EasyTouch.instance.GetFirstUIElement(Input.mousePosition);
                // Only a press whose first UI element under the pointer is panel starts tracking.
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

            // Squared lengths are compared, so a 54-pixel threshold means a squared distance above
            // 2916.
            if (fingerTouchState == FINGER_STATE_TOUCH && fingerSegmentX * fingerSegmentX + fingerSegmentY * fingerSegmentY > fingerActionSensitivity * fingerActionSensitivity)
            {
                ToAddFingerAction();
            }

            // Releasing the button returns the state to NULL, which allows the next swipe.
            if (Input.GetMouseButtonUp(0))
            {
                fingerTouchState = FINGER_STATE_NULL;
                touchGo = null;
            }
        }

        void ToAddFingerAction()
        {
            fingerTouchState = FINGER_STATE_ADD;
            // The weaker axis is zeroed, so only the dominant direction counts.
            if (Mathf.Abs(fingerSegmentX) > Mathf.Abs(fingerSegmentY))
            {
                fingerSegmentY = 0;
            }
            else
            {
                fingerSegmentX = 0;
            }

            // A rightward horizontal swipe goes to the previous page. Leftward swipes and vertical
            // swipes in either direction go to the next page.
            if (fingerSegmentY <= 0 && fingerSegmentX > 0)
            {
                doAni = true;
                Prev();
                return;
            }

            doAni = true;
            Next();

        }

        void Prev()
        {
            if(index <= 0)
            {
                doAni = false;
                return;                
            }
            index--;

            // Bar x is -40, 0 or 40 for index 0, 1 or 2. The page strip moves to -index * space.
            float temp = -40 + index * 40;
            curBar.DOLocalMoveX(temp, time);

            temp = index * space;
            imagesPos.DOLocalMoveX(-temp, time).OnComplete(() =>
            {
                doAni = false;
                bars.SetActive(true);
            });
        }

        private void Next()
        {
            // Index 2 is the last of the three pages. Reaching it hides bars, and Prev shows them
            // again after its tween.
            if(index >= 2)
            {
                doAni = false;
                return;
            }
            index++;
            if(index == 2)
            {
                bars.SetActive(false);
            }

            float temp = -40 + index * 40;
            curBar.DOLocalMoveX(temp, time);

            temp = index * space;
            imagesPos.DOLocalMoveX(-temp, time).OnComplete(() =>
            {
                doAni = false;
            });
        }

    }
}
