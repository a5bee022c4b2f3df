/*
 * Builds a two-level header menu and publishes SwitchTopEvent with the chosen PlaceType as an int.
 * It shows a row of top-level buttons and, under the one whose index casts to PlaceType.Place, a
 * row of guide sub-buttons. Init must run first: it clones template buttons, lays them out and
 * wires their clicks to HeaderBtn_OnClick and HeaderGuideBtn_OnClick. Both handlers write the
 * shared topPlane field: top-level index i becomes PlaceType i, and guide index i becomes
 * PlaceType i+1. OpenHeader drives the same handlers from code, and OnDestroy unhooks them.
 */
using FensaBex.Common;
using TaldeTec;
using System.Collections.Generic;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
namespace FensaBex.TaldeTec.View
{

    public class GuideHeaderList : uFrameComponent
    {
        /// <summary>
        /// Last selection, written by both click handlers and cast to int for SwitchTopEvent.
        /// </summary>
        private PlaceType topPlane;

        private MoveTo _selectBgMoveTo;
        private List<GameObject> _headerBtns;
        private List<GameObject> _headerGuideBtns;

        private GameObject headerGuideBtn;
        private GameObject guideBg;
        private GameObject clickGuideBtn;
        /// <summary>
        /// The index in this array becomes the PlaceType value of the matching top-level button, so
        /// the order matters.
        /// </summary>
        private string[] PlaceTypeName = { "发现", "导览" };
        /// <summary>
        /// Index i of this array maps to PlaceType i+1 in HeaderGuideBtn_OnClick.
        /// </summary>
        private string[] PlaceGuideTypeName = { "景点", "租借", "公厕", "交通" };

        public void Init()
        {
            var refs = GetComponent<GameObjectRef>();
            _selectBgMoveTo = refs["SelectedBg"].GetComponent<MoveTo>();

            //初始化导航首页列表
            int typeCount = PlaceTypeName.Length;
            _headerBtns = new List<GameObject>();
            for (int i = 0; i < typeCount; i++)
            {
                GameObject btn = null;
                // The scene template itself serves as the first button and starts under the
                // selection background; the other buttons are clones of it.
                if (i == 0)
                {
                    btn = refs["HeaderBtn"];
                    _selectBgMoveTo.Move(btn.transform);
                }
                else
                {
                    btn = Instantiate(refs["HeaderBtn"].gameObject);
                }
                btn.transform.GetComponent<Text>().text = PlaceTypeName[i];

                btn.transform.SetParent(refs["HeaderBtn"].transform.parent, false);
                // Centres the row on x = 0 with 125 units between buttons; with two buttons,
                // integer division gives -125/2 = -62, so x is -62 and 63.
                btn.transform.localPosition = new Vector3(-125 * (typeCount - 1) / 2 + i * 125, 0, 0);
                _headerBtns.Add(btn);
                EventTriggerListener.Get(btn).OnClick += HeaderBtn_OnClick;
            }

            //初始化导航子菜单列表
            _headerGuideBtns = new List<GameObject>();
            // Holds the parent container of the guide buttons, which is what gets shown and
            // hidden, not the single template.
            headerGuideBtn = refs["HeaderGuideBtn"].transform.parent.gameObject;
            guideBg  = refs["GuideBg"].gameObject;
            for (int i = 0; i < PlaceGuideTypeName.Length; i++)
            {
                GameObject btn = null;
                if (i == 0)
                {
                    btn = refs["HeaderGuideBtn"];
                    // The first guide button is the initial highlighted choice, re-applied
                    // whenever the Place header is clicked.
                    clickGuideBtn = btn;
                }
                else
                {
                    btn = Instantiate(refs["HeaderGuideBtn"].gameObject);
                }

                btn.transform.GetComponent<Text>().text = PlaceGuideTypeName[i];
                btn.transform.GetComponent<Text>().color=Color.black;
                btn.transform.SetParent(refs["HeaderGuideBtn"].transform.parent, false);
                // Same centring, 85 units lower: four buttons give -375/2 = -187, so x is -187,
                // -62, 63 and 188.
                btn.transform.localPosition = new Vector3(-125 * (PlaceGuideTypeName.Length - 1) / 2 + i * 125, -85, 0);
                _headerGuideBtns.Add(btn);
                EventTriggerListener.Get(btn).OnClick += HeaderGuideBtn_OnClick;
            }

            headerGuideBtn.SetActive(false);
            // The width leaves 10 units around and between 115-wide buttons: for four, 5*10 +
            // 4*115 = 510, with a height of 55.
            guideBg.GetComponent<RectTransform>().sizeDelta = new Vector2((PlaceGuideTypeName.Length + 1) * 10 + PlaceGuideTypeName.Length * 115, 55);
            guideBg.gameObject.SetActive(false);
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
        }

        /// <summary>
        /// Removes the click handlers added in Init, so it depends on both lists having been built.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            for (int i = 0; i < _headerBtns.Count; i++)
            {
                EventTriggerListener.Get(_headerBtns[i]).OnClick -= HeaderBtn_OnClick;
            }

            for (int i = 0; i < _headerGuideBtns.Count; i++)
            {
                EventTriggerListener.Get(_headerGuideBtns[i]).OnClick -= HeaderGuideBtn_OnClick;
            }
        }

        void Update()
        {

        }

        /// <summary>
        /// 发现、导览次导航
        /// </summary>
        public void OpenHeader(int type, int subType)
        {
            // Checks only upper bounds; subType is checked even when type is not Place, and is
            // then ignored.
            if (_headerBtns.Count > type && _headerGuideBtns.Count > subType)
            {
                HeaderBtn_OnClick(_headerBtns[type]);
                if (type == (int)PlaceType.Place)
                {
                    // Overrides the guide choice that HeaderBtn_OnClick re-applied, so two events
                    // are published in this case.
                    HeaderGuideBtn_OnClick(_headerGuideBtns[subType]);
                }
            }
        }

        private void HeaderBtn_OnClick(GameObject obj)
        {
            for (int i = 0; i < _headerBtns.Count; i++)
            {
                // If obj is not in the list, topPlane keeps its last value.
                if (_headerBtns[i] == obj)
                {
                    topPlane = (PlaceType)i;
                    break;
                }
            }
            _selectBgMoveTo.Move(_headerBtns[(int)topPlane].transform);

            if (topPlane == PlaceType.Place)
            {
                if (_headerGuideBtns.Count > 0)
                {
                    // Re-selects the last chosen guide button, which sets topPlane to that
                    // button's i+1 value and publishes the event, so no separate event is sent for
                    // the header itself.
                    HeaderGuideBtn_OnClick(clickGuideBtn);
                    
                    headerGuideBtn.SetActive(true);
                    guideBg.SetActive(true);
                }
            }
            else
            {
                headerGuideBtn.SetActive(false);
                guideBg.SetActive(false);
                this.Publish<SwitchTopEvent>(new SwitchTopEvent()
                {
                    topPlane = (int)topPlane
                });
            }
        }

        private void HeaderGuideBtn_OnClick(GameObject obj)
        {
            Debugger.Log((object)obj.GetComponent<Text>().text);

            // Un-highlights the previous choice before the new one is found and turned white.
            if (clickGuideBtn != obj)
            {
               
                clickGuideBtn.GetComponent<Text>().color = Color.black;
            }
            for (int i = 0; i < _headerGuideBtns.Count; i++)
            {
                if (_headerGuideBtns[i] == obj)
                {
                    topPlane = (PlaceType)(i+1);
                    clickGuideBtn = _headerGuideBtns[i];
                    clickGuideBtn.GetComponent<Text>().color = Color.white;
                    break;
                }
            }
            // Published even when obj is not in the list, and then it carries the unchanged
            // topPlane.
            this.Publish<SwitchTopEvent>(new SwitchTopEvent()
            {
                topPlane = (int)topPlane
            });

        }
    }
}
