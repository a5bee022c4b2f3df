/*
 * Runs a swipeable image carousel that cycles four frame objects around a list of image strings.
 * SetImages fills the indicator bars, resets to the first image and lays out the frames; Update
 * turns a press on the parent object plus a drag beyond a threshold into one Prev or Next call.
 * Prev and Next step the image and frame indices modulo the image count and four, GetIndex derives
 * the neighbours, and DOTween moves the frames while doAni blocks input until the tween completes.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DG.Tweening;
using HedgehogTeam.EasyTouch;
using FensaBex.TaldeTec.View;
using UnityEngine;
using FensaBex.Common;

namespace TaldeTec
{
    public class HelpIntroImages : MonoBehaviour
    {
        public Transform Bars;
        /// <summary>
        /// Width per indicator point; SetImages sizes the bar strip to imageCount times this, e.g.
        /// 5 images give 150 by 20.
        /// </summary>
        private float pointSpacing = 30f;

        /// <summary>
        /// Scale and horizontal offset of the side frames: with the defaults the left and right
        /// frames sit at x = -150 and 150 at 82% size, while the centre frame is at 0 and full
        /// size.
        /// </summary>
        public float MinScale = 0.82f;
        public float MaxDistance = 150f;

        private ItemList barList;
        private GameObject picture;
        /// <summary>
        /// True from the moment a swipe is accepted until the Prev or Next tween completes; Update
        /// ignores all input meanwhile.
        /// </summary>
        private bool doAni;
        /// <summary>
        /// Tween durations in seconds: time for frame scale and move, time2 for the indicator
        /// point.
        /// </summary>
        private float time = 0.25f;
        private float time2 = 0.15f;
        /// <summary>
        /// 5% of screen width, set in Start.
        /// </summary>
        private float fingerActionSensitivity;

        private List<string> images;
        private int imageCount;
        /// <summary>
        /// Image indices range over 0..imageCount-1 and frame indices over 0..3; GetIndex derives
        /// the prev, next and other values from indexImage and indexFrame.
        /// </summary>
        private int prevImage;
        private int indexImage;
        private int nextImage;
        private int prevFrame;
        private int indexFrame;
        private int nextFrame;
        /// <summary>
        /// The fourth frame, two steps from the current one, kept hidden so it can be reused as the
        /// incoming neighbour on the next step.
        /// </summary>
        private int otherFrame;
        private List<Transform> pictureFrames;
        private List<GameObject> bars;
        private Transform curPoint;
        private GameObject touchGo;
        [SerializeField] private GameObject _parent;
        private float fingerBeginX = 0;
        private float fingerBeginY = 0;
        private float fingerCurrentX = 0;
        private float fingerCurrentY = 0;
        private float fingerSegmentX = 0;
        private float fingerSegmentY = 0;

        /// <summary>
        /// NULL until a press lands on _parent, TOUCH while dragging, ADD once a swipe has fired,
        /// so the same drag cannot fire again before release.
        /// </summary>
        private int fingerTouchState;
        private readonly int FINGER_STATE_NULL = 0;

        private readonly int FINGER_STATE_TOUCH = 1;
        private readonly int FINGER_STATE_ADD = 2;

        void Start()
        {
            // On a 1080 px wide screen this gives 54 px, which Update compares in squared form
            // (2916).
            fingerActionSensitivity = (float) (int) Screen.width * 0.05f;
            fingerBeginX = 0;
            fingerBeginY = 0;
            fingerCurrentX = 0;
            fingerCurrentY = 0;
            fingerSegmentX = 0;
            fingerSegmentY = 0;
            fingerTouchState = FINGER_STATE_NULL;
        }

        public void Awake()
        {
            barList = Bars.GetComponent<ItemList>();
            var refs = GetComponent<GameObjectRef>();
            picture = refs["Pictures"];
            curPoint = refs["CurPoint"].GetComponent<Transform>();

            // Frames are collected once from the Pictures children in order; the index arithmetic
            // needs at least four of them.
            if (pictureFrames == null)
            {
                pictureFrames = new List<Transform>();
                foreach (Transform p in picture.transform)
                {
                    pictureFrames.Add(p);
                    // Each frame gets half of MaxDistance, 75 with the default.
                    p.GetComponent<HelpPicture>().Distance = MaxDistance / 2f;
                }
            }
        }

        void Update()
        {
            // While a tween runs even button releases are skipped; state ADD keeps the pending
            // drag from firing again.
            if (doAni)
            {
                return;
            }
            if (Input.GetMouseButtonDown(0))
            {
                touchGo = EasyTouch.instance.GetFirstUIElement(Input.mousePosition);
                // Only a press whose first UI element under the pointer is _parent starts
                // tracking.
                if (touchGo != null && touchGo.Equals(_parent))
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
            // Squared lengths avoid a square root: a drag of (40, 40) gives 3200 > 2916 and fires
            // on a 1080 px screen.
            if (fingerTouchState == FINGER_STATE_TOUCH && (fingerSegmentX * fingerSegmentX + fingerSegmentY * fingerSegmentY) > (fingerActionSensitivity * fingerActionSensitivity))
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

        /// <summary>
        /// Precondition: images must be non-empty, since the index arithmetic takes a modulo by
        /// imageCount and ShowPictures reads the image list.
        /// </summary>
        public async Task SetImages(List<string> images)
        {
            imageCount = images.Count;
            this.images = images;
            Bars.GetComponent<RectTransform>().sizeDelta = new Vector2(imageCount * pointSpacing, 20);
            barList.Reset();
            // Starts on the first image in frame 0; with three images that puts image 2 on the
            // left, 0 in the centre and 1 on the right.
            indexImage = 0;
            indexFrame = 0;
            for (int i = 0; i < imageCount; i++)
            {
                barList.Refresh(i, images[i], DrawPoint);
            }
            bars = barList.GetItemList();
            await ShowPictures();
            // After 0.3 s the indicator point jumps to the first bar, because a zero-duration
            // DOMove places it immediately.
            Invoke("ResetPoint", 0.3f);
        }

        private void ResetPoint()
        {
            curPoint.DOMove(bars[0].transform.position, 0f);
        }

        /// <summary>
        /// Places the left, centre and right frames at their resting scale and x, awaits each
        /// texture load in turn and shows it, then hides the fourth frame and moves the centre
        /// frame to the end of the sibling order.
        /// </summary>
        async Task ShowPictures()
        {
            if (pictureFrames != null)
            {
                GetIndex();
                pictureFrames[prevFrame].localScale = new Vector3(MinScale, MinScale, 1f);
                pictureFrames[prevFrame].localPosition = new Vector3(-MaxDistance, 0, 0f);
                await pictureFrames[prevFrame].GetComponent<HelpPicture>().SetPicture(images[prevImage]);
                pictureFrames[prevFrame].gameObject.SetActive(true);

                pictureFrames[indexFrame].localScale = new Vector3(1f, 1f, 1f);
                pictureFrames[indexFrame].localPosition = new Vector3(0, 0, 0f);
                await pictureFrames[indexFrame].GetComponent<HelpPicture>().SetPicture(images[indexImage]);
                pictureFrames[indexFrame].gameObject.SetActive(true);

                pictureFrames[nextFrame].localScale = new Vector3(MinScale, MinScale, 1f);
                pictureFrames[nextFrame].localPosition = new Vector3(MaxDistance, 0f, 0f);
                await pictureFrames[nextFrame].GetComponent<HelpPicture>().SetPicture(images[nextImage]);
                pictureFrames[nextFrame].gameObject.SetActive(true);

                pictureFrames[otherFrame].gameObject.SetActive(false);
                // As the last sibling in the UI hierarchy, the centre frame is drawn over the side
                // frames.
                pictureFrames[indexFrame].SetAsLastSibling();
            }
        }

        private void DrawPoint(string arg1, GameObject arg2)
        {
        }

        private void DrawPicture(string arg1, GameObject arg2)
        {
        }

        /// <summary>
        /// async void, started by ToAddFingerAction after it has set doAni; the OnComplete callback
        /// is the only place that clears it.
        /// </summary>
        private async void Prev()
        {
            print("Prev");
            // Adding the count before the final modulo keeps the result non-negative, since C# %
            // keeps the sign: from 0 with 3 images, -1 % 3 is -1, plus 3 gives 2.
            indexImage = (((indexImage - 1) % imageCount) + imageCount) % imageCount;
            indexFrame = (((indexFrame - 1) % 4) + 4) % 4;
            // After stepping back, the new prevFrame is the frame that was hidden as otherFrame,
            // and the old centre becomes nextFrame.
            GetIndex();

            curPoint.DOMove(bars[indexImage].transform.position, time2);

            // The incoming left frame is placed to the left at side scale, and its picture is
            // loaded before any tween starts.
            pictureFrames[prevFrame].localScale = new Vector3(MinScale, MinScale, 1f);
            pictureFrames[prevFrame].localPosition = new Vector3(-MaxDistance, 0, 0f);
            await pictureFrames[prevFrame].GetComponent<HelpPicture>().SetPicture(images[prevImage]);

            // During the scale tween the new centre frame moves to the front once it is within
            // half of MaxDistance of the centre, so it covers its neighbours only near the middle.
            pictureFrames[indexFrame].DOScale(Vector3.one, time).OnUpdate(() =>
            {
                if (Mathf.Abs(pictureFrames[indexFrame].localPosition.x) <= MaxDistance / 2f)
                {
                    pictureFrames[indexFrame].SetAsLastSibling();
                }
            });
            pictureFrames[indexFrame].DOLocalMoveX(0, time);
            pictureFrames[nextFrame].DOScale(new Vector3(MinScale, MinScale, 1f), time);
            // Completion hides the frame that left the view, reveals the prepared left frame and
            // re-enables input.
            pictureFrames[nextFrame].DOLocalMoveX(MaxDistance, time).OnComplete(() =>
            {
                pictureFrames[otherFrame].gameObject.SetActive(false);
                pictureFrames[prevFrame].gameObject.SetActive(true);
                doAni = false;
            });

        }
        private async void Next()
        {
            print("Next");
            // From the last image the step wraps: with 3 images, index 2 goes to 3 % 3 = 0.
            indexImage = (((indexImage + 1) % imageCount) + imageCount) % imageCount;
            indexFrame = (((indexFrame + 1) % 4) + 4) % 4;
            GetIndex();

            curPoint.DOMove(bars[indexImage].transform.position, time2);

            // Mirror of Prev: the old otherFrame becomes the incoming right frame and the old
            // centre slides to the left.
            pictureFrames[nextFrame].localScale = new Vector3(MinScale, MinScale, 1f);
            pictureFrames[nextFrame].localPosition = new Vector3(MaxDistance, 0, 0);
            await pictureFrames[nextFrame].GetComponent<HelpPicture>().SetPicture(images[nextImage]);
            pictureFrames[indexFrame].DOScale(Vector3.one, time).OnUpdate(() =>
            {
                if (Mathf.Abs(pictureFrames[indexFrame].localPosition.x) <= MaxDistance / 2f)
                {
                    pictureFrames[indexFrame].SetAsLastSibling();
                }
            });
            pictureFrames[indexFrame].DOLocalMoveX(0, time);
            pictureFrames[prevFrame].DOScale(new Vector3(MinScale, MinScale, 1f), time);
            pictureFrames[prevFrame].DOLocalMoveX(-MaxDistance, time).OnComplete(() =>
            {
                pictureFrames[otherFrame].gameObject.SetActive(false);
                pictureFrames[nextFrame].gameObject.SetActive(true);
                doAni = false;
            });
        }

        /// <summary>
        /// Example: indexFrame 0 gives prevFrame 3, nextFrame 1 and otherFrame 2, so the four
        /// frames cover left, centre, right and one spare.
        /// </summary>
        void GetIndex()
        {
            prevImage = ((indexImage - 1) % imageCount + imageCount) % imageCount;
            nextImage = ((indexImage + 1) % imageCount + imageCount) % imageCount;

            prevFrame = ((indexFrame - 1) % 4 + 4) % 4;
            nextFrame = ((indexFrame + 1) % 4 + 4) % 4;
            otherFrame = ((indexFrame + 2) % 4 + 4) % 4;
        }

        void ToAddFingerAction()
        {
            // Marking ADD here stops Update from firing again until the button is released.
            fingerTouchState = FINGER_STATE_ADD;
            //判断方向
            if (Mathf.Abs(fingerSegmentX) > Mathf.Abs(fingerSegmentY))
            {
                // The smaller axis is zeroed so only the dominant direction counts; on a tie X is
                // zeroed, so an exact diagonal counts as vertical.
                fingerSegmentY = 0f;
            }
            else
            {
                fingerSegmentX = 0f;
            }
            // Only a mainly rightward drag goes back; a leftward drag or any mainly vertical drag,
            // up or down, calls Next.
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
    }
}
