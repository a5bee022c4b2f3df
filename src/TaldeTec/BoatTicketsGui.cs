/*
 * Boat ticket screen. On the first data start it resolves a BoatTicketController, binds a
 * BoatTicket view model to View and loads ticket data before finishing. A query panel slides
 * between x 0 (shown) and x 1000 (off screen), and an arrow rotates to match. The choose button
 * and View.QueryOnClick toggle the panel; the query button runs the flight-number query and then
 * hides it. _isShow is the one flag that all three handlers and SetArgs keep in step.
 */
using DG.Tweening;
using FensaBex.Common;
using FensaBex.UFrameComponent;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class BoatTicketsGui : BaseGui
    {
        private RectTransform _queryViewRect;

        public BoatTicketView View;

        [SerializeField]
        private GameObject _chooseArrowGo;
        [SerializeField]
        private ScrollRect _scrollRect;

        private bool _isShow;
        private BoatTicketController _controller;
        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            // These lookups overwrite whatever the serialized fields held, so the GameObjectRef
            // names decide the targets.
            _queryViewRect = refs["QueryTableView"].GetComponent<RectTransform>();
            _scrollRect = refs["TableView"].GetComponent<ScrollRect>();
            _chooseArrowGo = refs["ChooseArrow"];
            EventTriggerListener.Get(refs["ChooseBtn"]).OnClick += o =>
            {
                // StopMovement halts any scroll inertia before the panel changes.
                _scrollRect.StopMovement();
                AudioManager.Instance.PlayAudio("click");
                _isShow = !_isShow;
                // Duration 0 makes the DOTween move instant: shown puts the panel at x 0 with the
                // arrow at 90 degrees, hidden puts it at x 1000 with the arrow at 180.
                _queryViewRect.DOAnchorPosX(_isShow ? 0 : 1000, 0f);
                _chooseArrowGo.transform.localEulerAngles = Vector3.forward * (_isShow ? 90 : 180);
            };
            EventTriggerListener.Get(refs["QueryBtn"]).OnClick += o =>
            {
                _scrollRect.StopMovement();
                AudioManager.Instance.PlayAudio("click");
                // The query runs even when the panel is hidden; the panel closes only if it was
                // open.
                View.BoatTicket.ExecuteChooseFlightNumber();
                if (_isShow)
                {
                    _isShow = !_isShow;
                    _queryViewRect.DOAnchorPosX(_isShow ? 0 : 1000, 0f);
                    _chooseArrowGo.transform.localEulerAngles = Vector3.forward * (_isShow ? 90 : 180);
                }
            };
            // Same toggle as the choose button, so the view's own control opens and closes the
            // same panel.
            View.QueryOnClick = () =>
            {
                _scrollRect.StopMovement();
                AudioManager.Instance.PlayAudio("click");
                _isShow = !_isShow;
                _queryViewRect.DOAnchorPosX(_isShow ? 0 : 1000, 0f);
                _chooseArrowGo.transform.localEulerAngles = Vector3.forward * (_isShow ? 90 : 180);
            };
            OpenUiGameobject(refs);
        }


        public override void SetArgs()
        {
            base.SetArgs();
            _isShow = false;
            // Each reopen starts with the panel hidden at x 1000 and the arrow at 180.
            _queryViewRect.DOAnchorPosX(1000, 0f);
            _chooseArrowGo.transform.localEulerAngles = Vector3.forward * (_isShow ? 90 : 180);
        }

        public override async void OnInitDataStart()
        {
            // Resolving and loading happen only on the first data start; later opens reuse the
            // view model and skip the refresh.
            if (_controller == null)
            {
                _controller = uFrame.Kernel.uFrameKernel.Container.Resolve<BoatTicketController>();
                View.ViewModelObject = _controller.Create("BoatTicket");
                // base.OnInitDataStart runs only after this load, but as an async void method its
                // own caller does not wait.
                await _controller.RefreshBoatTicketData();
            }
            base.OnInitDataStart();
        }

        public override void OnDisappearStart()
        {
            base.OnDisappearStart();
            if (View != null)
            {
                // Clears the chosen text as the screen leaves, so the next open starts with no
                // choice shown.
                View.ResetChooseText();
            }
        }


        public override void Close()
        {
            base.Close();
        }

        private async void OpenUiGameobject(GameObjectRef refs)
        {
            // The header is created asynchronously: Init returns before it exists, and it gets its
            // fixed title only when the await finishes.
            var tan = GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform, true);
            var temp = await tan;
            temp.Init(this, "船票");
        }
    }
}
