/*
 * Bottom drag panel for self-guided routes that shows one of three contents in a shared scroll
 * rect: an empty view, the user's line list or the chosen line's detail. OnInitDataStart loads the
 * lines from LineService and picks the content in the order empty, detail, list. Events then
 * refresh or open the detail, and closing the trip through the popup returns to the list. Child
 * views call back through their Father reference, so Init must run before they are used.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using FensaBex.Common;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class RouteStationsGui : BaseGui
    {
        private DragPanel dragPanel;
        LineService lineService;


        public GameObject NullView;
        public RouteStationDetailView DetailView;
        public RouteStationListView ListView;

        RelationshipScrollRect relationshipScrollRect;


        List<MyLineDto> myLines;

        public override void Init()
        {
            lineService = uFrameKernel.Container.Resolve<LineService>();

            base.Init();
            ListView.Init();
            DetailView.Init();

            GameObjectRef gameObjectRef = GetComponent<GameObjectRef>();
            dragPanel = gameObjectRef["PlaceListView"].GetComponent<DragPanel>();
            // Hiding the drag panel closes this whole GUI.
            dragPanel.HideCallback = () => { GuiManager.Instance.Close(this); };

            relationshipScrollRect = gameObjectRef["DragView"].GetComponent<RelationshipScrollRect>();
            // Contents are keyed by their GameObject names, and every ResetPanelContent call below
            // uses the same keys.
            relationshipScrollRect.AddPanelContent(NullView.name, NullView.GetComponent<RectTransform>());
            relationshipScrollRect.AddPanelContent(ListView.name, ListView.Content);
            relationshipScrollRect.AddPanelContent(DetailView.name, DetailView.Content);
            // The scroll area takes the drag panel's full-screen height, with a fixed width of
            // 750.
            relationshipScrollRect.ParentHeight = dragPanel.FullScreenStateHightOther;
            relationshipScrollRect.GetComponent<RectTransform>().sizeDelta =
                new Vector2(750f, dragPanel.FullScreenStateHightOther);
            EventTriggerListener.Get(gameObjectRef["Bg"]).OnClick += DownPlane;
            EventTriggerListener.Get(gameObjectRef["Head"]).OnClick += DownPlane;

            EventTriggerListener.Get(gameObjectRef["TourBtn"]).OnClick += (o) =>
            {
                AudioManager.Instance.PlayAudio("click");
                GuiManager.Instance.Open<SelfGuideTourGui>();
            };
            EventTriggerListener.Get(gameObjectRef["GotoPackage"]).OnClick += (o) =>
            {
                AudioManager.Instance.PlayAudio("click");
                GuiManager.Instance.Open<SelfGuidePackageGui>();
            };
            EventTriggerListener.Get(gameObjectRef["GotoReservation"]).OnClick += (o) =>
            {
                AudioManager.Instance.PlayAudio("click");
                GuiManager.Instance.Open<ReceivePackageGui>();
            };
            EventTriggerListener.Get(gameObjectRef["CloseBtn"]).OnClick += (o) =>
            {
                AudioManager.Instance.PlayAudio("click");
                // On confirm the line is cancelled and OpenListView refetches the lines
                // asynchronously, while the cached myLines are reset and shown at once. Auto voice
                // is then turned off, map points are refreshed and the route station notice is
                // told to close.
                TipManager.Instance.ShowNewPop1("是否关闭当前行程", GeneralText.PopTitle1, "关闭", "取消", () =>
                {
                    lineService.CancleLine();
                    OpenListView();
                    lineService.ResetChooseLine(myLines);
                    ListView.SetData(myLines);
                    this.Publish<ChangeAutoVoiceEvent>(new ChangeAutoVoiceEvent
                    {
                        isOn=false
                    });
                    this.Publish<RreshMapPointInfoEvent_Receive>(new RreshMapPointInfoEvent_Receive());
                   CoreMgr.Instance.GetController<RouteStationCtrl>(nameof(RouteStationCtrl)).PostNotification("closeRouteStationNotice");
                }, null, "555555");
            };


            // Reloads only while this GUI is active.
            this.OnEvent<RefreshRouteStationEvent>().Subscribe(p =>
            {
                if (this.gameObject.activeSelf)
                {
                    OnInitDataStart();
                }
            }).DisposeWith(this);

            // The null view is left as it is; the detail view activates itself once its data
            // arrives.
            this.OnEvent<OpenLineDetailEvent>().Subscribe(p =>
            {
                ListView.gameObject.SetActive(false);
                relationshipScrollRect.ResetPanelContent(DetailView.name);
                DetailView.SetData(p.UserLineId, p.RefreshToggle);
            }).DisposeWith(this);
            // Uses the cached myLines without refetching, so the null view reflects the last load.
            this.OnEvent<RefreshLineDetailEvent>().Subscribe(p =>
            {
                NullView.SetActive((myLines == null || myLines.Count == 0));
                if (DetailView.gameObject.activeSelf)
                {
                    relationshipScrollRect.ResetPanelContent(DetailView.name);
                    DetailView.SetData(lineService.GetChooseUserLineId(), false);
                }

                ListView.gameObject.SetActive(!NullView.activeSelf && !DetailView.gameObject.activeSelf);
            }).DisposeWith(this);

            ListView.Father = this;
            DetailView.Father = this;
        }

        /// <summary>
        /// With no chosen line (id 0) the detail is hidden; otherwise it keeps its earlier
        /// visibility and is reloaded. The list shows only when neither the null view nor the
        /// detail does, and the scroll content follows the same priority. Example: when no lines
        /// are returned the scroll shows the null view even if a line is chosen, though the detail
        /// object stays active.
        /// </summary>
        public override async void OnInitDataStart()
        {
            lineService.GetChooseUserLineId();
            if (lineService.GetChooseUserLineId() == 0)
            {
                DetailView.gameObject.SetActive(false);
            }

            myLines = await lineService.GetMyLines();
            NullView.SetActive((myLines == null || myLines.Count == 0));
            if (DetailView.gameObject.activeSelf)
            {
                relationshipScrollRect.ResetPanelContent(DetailView.name);
                DetailView.SetData(lineService.GetChooseUserLineId(), false);
            }

            ListView.gameObject.SetActive(!NullView.activeSelf && !DetailView.gameObject.activeSelf);

            base.OnInitDataStart();
            if (NullView.activeSelf)
            {
                relationshipScrollRect.ResetPanelContent(NullView.name);
            }
            else if (DetailView.gameObject.activeSelf)
            {
                relationshipScrollRect.ResetPanelContent(DetailView.name);
            }
            else if (ListView.gameObject.activeSelf)
            {
                relationshipScrollRect.ResetPanelContent(ListView.name);
            }

            // ListView.SetData ignores a null list and keeps its earlier items.
            ListView.SetData(myLines);
            dragPanel.MoveTo(MainpageFunctionPanelStatus.Half);
        }

        /// <summary>
        /// Refetches the lines before switching, so the list shows current data.
        /// </summary>
        public async void OpenListView()
        {
            myLines = await lineService.GetMyLines();

            ListView.SetData(myLines);
            NullView.SetActive(false);
            DetailView.gameObject.SetActive(false);
            ListView.gameObject.SetActive(true);
            relationshipScrollRect.ResetPanelContent(ListView.name);
        }

        /// <summary>
        /// Switches content only; the detail's data must be loaded separately through its SetData.
        /// </summary>
        public void OpenDetailView()
        {
            NullView.SetActive(false);
            DetailView.gameObject.SetActive(true);
            ListView.gameObject.SetActive(false);
            relationshipScrollRect.ResetPanelContent(DetailView.name);
        }

        /// <summary>
        /// Clicks on Bg and Head both lower the panel to its hidden state.
        /// </summary>
        void DownPlane(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            dragPanel.MoveTo(MainpageFunctionPanelStatus.Hide);
        }
    }
}
