/*
 * Swipeable picture carousel with a row of indicator dots. Four picture frames rotate: one centred
 * at full size, one on each side at MinScale and ±MaxDistance, and one hidden. indexImage walks
 * the image list and indexFrame walks the frames, both wrapping, and GetIndex derives the
 * neighbours from them. SetImages builds the dots and lays out the first view. Update turns a
 * press on _parent plus a long enough drag into one Prev or Next slide, and doAni blocks input
 * until that slide's tween completes.
 */
using DG.Tweening;
using HedgehogTeam.EasyTouch;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

namespace TaldeTec
{
    public class ThemeIntroImages : MonoBehaviour
    {
        public Transform Bars;
        private ItemList barList;
        private GameObject picture;
        /// <summary>
        /// True while a slide animates; set before Prev or Next and cleared only in their final
        /// OnComplete.
        /// </summary>
        private bool doAni = false;
        /// <summary>
        /// Width given to each indicator dot; the dot strip is imageCount times this wide.
        /// </summary>
        private float pointSpacing = 30;
        /// <summary>
        /// Scale of the two side frames; MaxDistance below is their x offset from the centre.
        /// </summary>
        public float MinScale = .82f;
        public float MaxDistance = 150;
        private float time = 0.25f;

        private List<string> images;
        private int imageCount;
        /// <summary>
        /// Image indices wrap over imageCount and frame indices wrap over 4; otherFrame is the
        /// hidden fourth frame.
        /// </summary>
        private int prevImage;
        private int indexImage;
        private int nextImage;
        private int prevFrame;
        private int indexFrame;
        private int nextFrame; 
        private int otherFrame;

        /// <summary>
        /// Children of Pictures, filled once in Awake; indices taken mod 4 need at least four of
        /// them.
        /// </summary>
        private List<Transform> pictureFrames;
        private List<GameObject> bars;
        private Transform curPoint;
        /// <summary>
        /// UI element under the pointer at press time; tracking starts only when it is _parent.
        /// </summary>
        private GameObject touchGo;

        [SerializeField]
        private GameObject _parent;


        #region 滑动手势

        /// <summary>
        /// 5% of screen width, set in Start.
        /// </summary>
        private float fingerActionSensitivity;
        private float fingerBeginX;
        private float fingerBeginY;
        private float fingerCurrentX;
        private float fingerCurrentY;
        private float fingerSegmentX;
        private float fingerSegmentY;
        /// <summary>
        /// NULL is idle, TOUCH tracks a drag, and ADD means this press already fired a slide.
        /// </summary>
        private int fingerTouchState;
        private readonly int FINGER_STATE_NULL = 0;
        private readonly int FINGER_STATE_TOUCH = 1;
        private readonly int FINGER_STATE_ADD = 2;
        private void Start()
        {
            fingerActionSensitivity = Screen.width * 0.05f;
            fingerBeginX = 0;
            fingerBeginY = 0;
            fingerCurrentX = 0;
            fingerCurrentY = 0;
            fingerSegmentX = 0;
            fingerSegmentY = 0;
            fingerTouchState = FINGER_STATE_NULL;
        }
        #endregion

        public void Awake()
        {
            barList = Bars.GetComponent<ItemList>();
            var refs = GetComponent<GameObjectRef>();
            picture = refs["Pictures"];
            curPoint = refs["CurPoint"].GetComponent<Transform>();
            if (pictureFrames == null)
            {
                pictureFrames = new List<Transform>();
                foreach (Transform tf in picture.transform)
                {
                    pictureFrames.Add(tf);
                    // Half of MaxDistance, the same threshold Prev and Next use to raise the
                    // centred frame.
                    tf.GetComponent<ThemePicture>().Distance = MaxDistance / 2;
                }
            }
            
        }

        #region Lean
        void Update()
        {
            // Input is ignored during a slide, so a press that starts mid-animation is never
            // recorded.
            if (doAni) return;

            if (Input.GetMouseButtonDown(0))
            {
                    touchGo = EasyTouch.instance.GetFirstUIElement(Input.mousePosition);
                    // Presses whose first UI hit is anything other than _parent leave the state
                    // idle.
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

            if (fingerTouchState == FINGER_STATE_TOUCH)
            {
                // Squared lengths avoid a square root: on a 1080-wide screen the threshold is 54,
                // so a drag of 30 right and 50 up (3400 > 2916) fires.
                if (fingerSegmentX * fingerSegmentX + fingerSegmentY * fingerSegmentY > fingerActionSensitivity * fingerActionSensitivity)
                {
                    ToAddFingerAction();
                }
            }

            // Release returns to idle; together with the ADD state this allows one slide per
            // press.
            if (Input.GetMouseButtonUp(0))
            {
                fingerTouchState = FINGER_STATE_NULL;
                touchGo = null;
            }
        }
        #endregion
        /// <summary>
        /// Needs at least one image, because with zero the modulo in GetIndex divides by zero; with
        /// one image all three visible frames show it.
        /// </summary>
        public async Task SetImages(List<string> images)
        {
            imageCount = images.Count;
            this.images = images;
            // Five images give a dot strip 150 wide and 20 high.
            Bars.GetComponent<RectTransform>().sizeDelta = new Vector2(imageCount * pointSpacing, 20);
            barList.Reset();
            indexImage = 0;
            indexFrame = 0;
            for (var i = 0; i < imageCount; ++i)
            {
                barList.Refresh(i, images[i], DrawPoint);
            }
            bars = barList.GetItemList();
            await ShowPictures();
            // Invoke calls ResetPoint by name 0.3 s later, snapping the marker to the first dot
            // with no tween.
            Invoke("ResetPoint", 0.3f);
        }

        private void ResetPoint()
        {
            curPoint.DOMove(bars[0].transform.position, 0);
        }

        /// <summary>
        /// Lays out the still view for indexImage, loading each of the three pictures in turn, then
        /// hides the fourth frame and draws the centre one on top.
        /// </summary>
        private async Task ShowPictures() 
        {
            if (pictureFrames != null)
            {
                GetIndex();
                pictureFrames[prevFrame].localScale = new Vector3(MinScale, MinScale, 1);
                pictureFrames[prevFrame].localPosition = new Vector3(-MaxDistance, 0f, 0f);
                await pictureFrames[prevFrame].GetComponent<ThemePicture>().SetPicture(images[prevImage]);
                pictureFrames[prevFrame].gameObject.SetActive(true);

                pictureFrames[indexFrame].localScale = new Vector3(1, 1, 1);
                pictureFrames[indexFrame].localPosition = new Vector3(0f, 0f, 0f);
                await pictureFrames[indexFrame].GetComponent<ThemePicture>().SetPicture(images[indexImage]);
                pictureFrames[indexFrame].gameObject.SetActive(true);

                pictureFrames[nextFrame].localScale = new Vector3(MinScale, MinScale, 1);
                pictureFrames[nextFrame].localPosition = new Vector3(MaxDistance, 0f, 0f);
                await pictureFrames[nextFrame].GetComponent<ThemePicture>().SetPicture(images[nextImage]);
                pictureFrames[nextFrame].gameObject.SetActive(true);

                pictureFrames[otherFrame].gameObject.SetActive(false);
                pictureFrames[indexFrame].SetAsLastSibling();
            }
        }

        private void DrawPoint(string arg1, GameObject arg2)
        {
            
        }

        private void DrawPicture(string arg1, GameObject arg2)
        {
        }

        private async void Prev() {
            // Steps back one image and one frame: with 5 images at image 0 it goes to image 4, and
            // frame 0 goes to frame 3.
            indexImage = ((indexImage - 1) + imageCount) % imageCount;
            indexFrame = ((indexFrame - 1) + 4) % 4;
            GetIndex();
            curPoint.DOMove(bars[indexImage].transform.position, time);
            // The new prev frame is the formerly hidden one; it is placed and loaded before any
            // tween starts, but stays inactive until the slide ends.
            pictureFrames[prevFrame].localScale = new Vector3(MinScale, MinScale, 1);
            pictureFrames[prevFrame].localPosition = new Vector3(-MaxDistance, 0f, 0f);
            await pictureFrames[prevFrame].GetComponent<ThemePicture>().SetPicture(images[prevImage]);
            // The incoming centre frame moves to the top of the draw order once it is within half
            // of MaxDistance of the centre.
            pictureFrames[indexFrame].DOScale(Vector3.one, time).OnUpdate(()=> {
                if (Mathf.Abs(pictureFrames[indexFrame].localPosition.x) <= MaxDistance / 2)
                {
                    pictureFrames[indexFrame].SetAsLastSibling();
                }
            });
            pictureFrames[indexFrame].DOLocalMoveX(0, time);
            pictureFrames[nextFrame].DOScale(new Vector3(MinScale, MinScale, 1), time);
            // The old centre shrinks out to the right. On completion the old next frame, now
            // otherFrame, is hidden, the new prev is shown and input resumes.
            pictureFrames[nextFrame].DOLocalMoveX(MaxDistance, time).OnComplete(() => {
                pictureFrames[otherFrame].gameObject.SetActive(false);
                pictureFrames[prevFrame].gameObject.SetActive(true);
                doAni = false;
            });
        }
        /// <summary>
        /// Mirror of Prev: the formerly hidden frame becomes next on the right, the old centre
        /// slides left, and the old prev frame is hidden at the end.
        /// </summary>
        private async void Next()
        {
            indexImage = ((indexImage + 1) + imageCount) % imageCount;
            indexFrame = ((indexFrame + 1) + 4) % 4;
            GetIndex();
            curPoint.DOMove(bars[indexImage].transform.position, time);
            pictureFrames[nextFrame].localScale = new Vector3(MinScale, MinScale, 1);
            pictureFrames[nextFrame].localPosition = new Vector3(MaxDistance ,0 ,0);
            await pictureFrames[nextFrame].GetComponent<ThemePicture>().SetPicture(images[nextImage]);
            pictureFrames[indexFrame].DOScale(Vector3.one, time).OnUpdate(()=> {
                if (Mathf.Abs(pictureFrames[indexFrame].localPosition.x) <= MaxDistance / 2)
                {
                    pictureFrames[indexFrame].SetAsLastSibling();
                }
            });
            pictureFrames[indexFrame].DOLocalMoveX(0, time);
            pictureFrames[prevFrame].DOScale(new Vector3(MinScale, MinScale, 1), time);
            pictureFrames[prevFrame].DOLocalMoveX(-MaxDistance, time).OnComplete(()=> {
                pictureFrames[otherFrame].gameObject.SetActive(false);
                pictureFrames[nextFrame].gameObject.SetActive(true);
                doAni = false;
            });
        }

        /// <summary>
        /// Wraps neighbours: image 0 of 5 gives prev 4 and next 1, and frame 0 gives prev 3, next 1
        /// and other 2. Adding imageCount or 4 keeps the left operand non-negative.
        /// </summary>
        private void GetIndex() {
            prevImage = (indexImage + imageCount - 1) % imageCount;
            nextImage = (indexImage + imageCount + 1) % imageCount;

            prevFrame = (indexFrame + 4 - 1) % 4;
            nextFrame = (indexFrame + 4 + 1) % 4;
            otherFrame = (indexFrame + 4 + 2) % 4;
        }

        private void ToAddFingerAction()
        {
            fingerTouchState = FINGER_STATE_ADD;
            // Keeps only the dominant axis; a tie counts as vertical.
            if (Mathf.Abs(fingerSegmentX) > Mathf.Abs(fingerSegmentY))
                fingerSegmentY = 0;
            else
                fingerSegmentX = 0;
            // Only a mainly rightward drag goes to Prev; left, up and down drags all go to Next.
            if (!(fingerSegmentY > 0) && fingerSegmentX > 0)
            {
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
