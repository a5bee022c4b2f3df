/*
 * Shows the package tour records held by the shared SelfGuideTourDataCtr in a paged table, ten per
 * page. OnInitDataStart reloads page 1, and the table's LoadData hook appends later pages.
 * refreshSelfGuideRecord notifications redraw from the controller's current list without fetching.
 * A one-time hint overlay is placed over the check-code button once that button has stopped moving
 * on screen.
 */
using FensaBex.Common;
using uFrame.Kernel;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    public class SelfGuideTourGui : BaseGui
    {
        private PageTableView pageTableView;
        private SelfGuideTourDataCtr controller;
        private GameObject guide;

        private GameObject topView;

        private Transform guideCode;

        /// <summary>
        /// Screen y of the hint target in the previous frame. Update compares against it to tell
        /// whether the target is still moving.
        /// </summary>
        private int posY = 0;
        public override void Init()
        {
            base.Init();
            controller = CoreMgr.Instance.GetController<SelfGuideTourDataCtr>("SelfGuideTourDataCtr");
            var refs = GetComponent<GameObjectRef>();

            pageTableView = refs["ScrollView"].GetComponent<PageTableView>();
            InitUi(refs);

            guide = refs["Guide"];
            topView = refs["TopView"];

            this.OnEvent<RefreshSelfGuideRecordEvent>().Subscribe(p => 
            {
                OnInitDataStart();
                GuiManager.Instance.Close(nameof(SelfGuideCodeGui));
            }).DisposeWith(this);
            
            this.OnEvent<OpenUserPackageHintEvent>().Subscribe(p => 
            {
                // Only hints carrying a check-code position are stored; events with just a route
                // position leave guideCode unchanged.
                if (p.CodePos)
                {
                    guideCode = p.CodePos;
                }
            }).DisposeWith(this);
            
            EventTriggerListener.Get(guide).OnClick += o =>
            {
                guide.SetActive(false);
            };
            
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            // The observer is added here and removed in OnDestroy, so the shared controller stops
            // calling into this GUI once it is destroyed.
            controller.AddObserver("refreshSelfGuideRecord", RefreshRecord);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            controller.RemoveObserver("refreshSelfGuideRecord", RefreshRecord);
        }
        

        public void Update()
        {
            if (!guideCode)
                return;
            
            // The overlay is placed only when the target's screen y is the same on two frames in a
            // row. While the list scrolls or lays out, the y keeps changing and placement waits.
            if (posY != (int)CameraHelper.Instance.UiCamera.WorldToScreenPoint(guideCode.position).y)
            {
                posY = (int)CameraHelper.Instance.UiCamera.WorldToScreenPoint(guideCode.position).y;
                return;
            }
            
            guide.GetComponent<SelfGuideTourGuide>().SetPos(guideCode);
            guide.SetActive(true);
            // Clearing guideCode stops Update from placing the overlay again until a new hint
            // arrives.
            guideCode = null;
        }
        
        public override async void OnInitDataStart()
        {
            pageTableView.ResetData();
            await controller.LoadRecords(pageTableView.CurPage, pageTableView.MaxLoadDataNum);
            base.OnInitDataStart();
            // The top view is shown only when at least one record exists.
            topView.SetActive(controller.RecordDatas.Count != 0);
            pageTableView.Load(controller.RecordDatas.Count);
        }

        private async void InitUi(GameObjectRef refs)
        {
            pageTableView.MaxLoadDataNum = 10;
            pageTableView.IrregularTableView.SetCellCallback = (cell, i) =>
            {
                ((SelfGuideTourRecordItem)cell).SetData(controller.RecordDatas[i]);
            };
            pageTableView.LoadData = async () =>
            {
                await controller.LoadRecords(pageTableView.CurPage, pageTableView.MaxLoadDataNum);
                topView.SetActive(controller.RecordDatas.Count != 0);
                pageTableView.AddNewData(controller.RecordDatas.Count);
            };

            var header =
                (await GuiManager.Instance.CreateUIGameObject<FensaBex.UFrameComponent.GuiHeader>(refs["Header"].transform));
            header.Init(this, "套餐使用");
        }
        
        public override void Close()
        {
            // RefreshSelfGuideEntryEvent is published on every close, before the base close runs.
            Publish(new RefreshSelfGuideEntryEvent());
            base.Close();
        }

        /// <summary>
        /// Redraws from the records already loaded, without fetching.
        /// </summary>
        private void RefreshRecord(params object[] args)
        {
            pageTableView.ResetData();
            pageTableView.Load(controller.RecordDatas.Count);
        }
    }
}
