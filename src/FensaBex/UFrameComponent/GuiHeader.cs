/*
 * Page header bar with a title, an optional back button and one of three back-button styles. Init
 * sets the title, hooks the back click to close the given BaseGui and then run BackHandle, and
 * makes the chosen style visible. Visibility throughout is done by scaling to one or zero rather
 * than deactivating, and Awake places the bar below SafeAreaPanel.TopMagin.
 */
using System;
using FensaBex.Common;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.UFrameComponent
{
    public class GuiHeader : uFrameComponent
    {
        public enum BackType
        {
            Normal,
            Blod,
            Gray
        }

        [SerializeField] private Text _title;

        [SerializeField] private GameObject _backBtnGo;

        [SerializeField] private GameObject[] _backType;

        /// <summary>
        /// Defaults to true, so Init hooks the back click unless HasBackBtn was set false first.
        /// </summary>
        private bool hasBackBtn = true;

        private Image _bg;

        [HideInInspector] public bool HasBackBtn
        {
            get { return hasBackBtn; }
            // Hiding scales the button to zero, leaving it active, and still records the value
            // when no button is assigned.
            set
            {
                if (_backBtnGo != null)
                {
                    _backBtnGo.transform.localScale = value ? Vector3.one : Vector3.zero;
                }

                hasBackBtn = value;
            }
        }

        public Action BackHandle;

        [HideInInspector] public bool DoClose = true;

        /// <summary>
        /// Uses _bg from Awake, so it must be set after Awake has run.
        /// </summary>
        [HideInInspector]
        public bool IsTransparentBackground
        {
            set { _bg.enabled = !value; }
        }

        /// <summary>
        /// 建议调用 header.Init
        /// </summary>
        /// <param name="ui"></param>
        /// <param name="title"></param>
        /// <param name="type"></param>
        public void Init(BaseGui ui, string title, BackType type = BackType.Normal)
        {
            SetTitle(title);
            if (HasBackBtn)
            {
                // Each Init call adds another handler. DoClose and BackHandle are read at click
                // time, so they can be changed after Init.
                EventTriggerListener.Get(_backBtnGo).OnClick += delegate(GameObject o)
                {
                    if (DoClose)
                    {
                        ui?.Close();
                    }

                    BackHandle?.Invoke();
                };
            }

            // Shows the chosen style and hides the other two by walking forward with wraparound,
            // so _backType needs at least three entries. For example, Gray (2) shows [2], then t
            // goes 3 → 0 to hide [0], then 1 to hide [1].
            int index = (int) type;
            _backType[index].transform.localScale = Vector3.one;
            int t = index + 1;
            for (int i = 0; i < 2; i++)
            {
                t %= 3;
                _backType[t].transform.localScale = Vector3.zero;
                t++;
            }
        }

        public void Show()
        {
            transform.localScale = Vector3.one;
        }

        public void Hide()
        {
            transform.localScale = Vector3.zero;
        }

        public void SetTitle(string title)
        {
            _title.text = title;
        }

        public void SetOtherBtnClick(GameObject obj, Action<GameObject> callback)
        {
            // Keeps the button's world position while moving it under the header, then adds the
            // click callback.
            obj.transform.SetParent(transform, true);
            EventTriggerListener.Get(obj).OnClick += callback;
        }

        protected void Awake()
        {
            _bg = GetComponent<Image>();

            // Offsets the bar down by TopMagin and makes it 132 plus TopMagin tall. An x of 0 in
            // sizeDelta leaves the width to the anchors.
            transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, SafeAreaPanel.TopMagin);
            transform.GetComponent<RectTransform>().sizeDelta =
                new Vector2(0, 132 + SafeAreaPanel.TopMagin);
        }
    }
}
