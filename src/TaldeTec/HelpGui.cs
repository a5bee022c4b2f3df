/*
 * Shows a help screen with three tabs of question-and-answer entries that share one table view.
 * Init wires the tab buttons to RefreshList, which marks the chosen tab and binds the table to
 * that tab's list. The first tab's list is fetched in OnInitDataStart and the other two on their
 * first selection, and all three are cached in fields for later switches. A phone button asks for
 * confirmation before opening a dial link, and the header is created asynchronously.
 */
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.UFrameComponent;
using UnityEngine;
using uFrame.Kernel;

namespace TaldeTec
{
    public class HelpGui : BaseGui
    {
        private RouteService _routeService;
        /// <summary>
        /// Cached results of GetHelpInfo for arguments 1, 2 and 3, with null meaning not loaded
        /// yet; tabs 2 and 3 fetch again on their next selection while null, tab 1 only on the next
        /// OnInitDataStart.
        /// </summary>
        private List<HelpInfoDto> scenicHelpInfos;
        private List<HelpInfoDto> playMethodInfos;
        private List<HelpInfoDto> setMealUsageInfos;

        private ToggleButton toggleBtn1;
        private ToggleButton toggleBtn2;
        private ToggleButton toggleBtn3;

        /// <summary>
        /// One table reused by all three tabs; RefreshList replaces its item callback and row count
        /// on each switch.
        /// </summary>
        [SerializeField] private TableView scenicHelpTable;

        public override void Init()
        {
            base.Init();
            _routeService = uFrameKernel.Container.Resolve<RouteService>();
            var refs = GetComponent<GameObjectRef>();

            toggleBtn1 = refs["Title1"].GetComponent<ToggleButton>();
            toggleBtn2 = refs["Title2"].GetComponent<ToggleButton>();
            toggleBtn3 = refs["Title3"].GetComponent<ToggleButton>();
            // Each tab click only calls RefreshList; the toggle states are set there, not by the
            // buttons themselves.
            EventTriggerListener.Get(refs["Title1"]).OnClick += delegate(GameObject o) { RefreshList(QuestionType.scenicConsult); };
            EventTriggerListener.Get(refs["Title2"]).OnClick += delegate(GameObject o) { RefreshList(QuestionType.playMethod); };
            EventTriggerListener.Get(refs["Title3"]).OnClick += delegate(GameObject o) { RefreshList(QuestionType.setMealUsage); };

            //电话咨询按钮
            EventTriggerListener.Get(refs["PhoneService"]).OnClick += o =>
            {
                // Confirmation popup; the confirm callback formats the service number with
                // PhoneFormat and passes the result to Application.OpenURL, and cancel has no
                // action.
                TipManager.Instance.ShowNewPop3(GeneralText.FensaBexPhoneNumber, GeneralText.PopTitle1,
                    "确定要拨打客服电话吗？", "确认", "取消", () =>
                    {
                        Application.OpenURL(string.Format(GeneralText.PhoneFormat,
                            GeneralText.FensaBexPhoneNumber));
                    }, null, "FFBA27"
                );
            };
            // Async and not awaited, so Init returns before the header exists.
            OpenHeader(refs);
        }
        public override void SetArgs()
        {
            base.SetArgs();
        }

        public override async void OnInitDataStart()
        {
            // Only the first call fetches; later calls keep the cached list and do not redraw the
            // table.
            if (scenicHelpInfos == null)
            {
                scenicHelpInfos = await _routeService.GetHelpInfo(1);
                RefreshList(QuestionType.scenicConsult);
            }
            // On the first call this runs only after the fetch finishes, because the await above
            // suspends the method until then.
            base.OnInitDataStart();
        }

        /// <summary>
        /// async void, so the click handler returns at once and the table is rebound only after any
        /// awaited list arrives.
        /// </summary>
        private async void RefreshList(QuestionType type)
        {
            switch (type)
            {
                case QuestionType.scenicConsult:
                    // Exactly one toggle is on, marking the selected tab; the scenic list is never
                    // fetched here, so while it is null the table keeps its previous contents.
                    toggleBtn1.IsOn = true;
                    toggleBtn2.IsOn = false;
                    toggleBtn3.IsOn = false;
                    if (scenicHelpInfos != null)
                    {
                        // The callback reads the field when the table asks for row i, so each row
                        // is bound to the entry at the same index.
                        scenicHelpTable.SetItemCallBack = (o, i) =>
                        {
                            o.GetComponent<QuestionItem>().SetData(scenicHelpInfos[i], i);
                        };
                        scenicHelpTable.InitList(scenicHelpInfos.Count);
                    }
                    break;
                case QuestionType.playMethod:
                    toggleBtn1.IsOn = false;
                    toggleBtn2.IsOn = true;
                    toggleBtn3.IsOn = false;
                    // Fetched once and cached; a null result leaves the field null, so the next
                    // tap fetches again.
                    if (playMethodInfos == null)
                    {
                        playMethodInfos = await _routeService.GetHelpInfo(2);
                    }

                    if (playMethodInfos != null)
                    {
                        scenicHelpTable.SetItemCallBack = (o, i) =>
                        {
                            o.GetComponent<QuestionItem>().SetData(playMethodInfos[i], i);
                        };
                        scenicHelpTable.InitList(playMethodInfos.Count);
                    }
                    break;
                case QuestionType.setMealUsage:
                    toggleBtn1.IsOn = false;
                    toggleBtn2.IsOn = false;
                    toggleBtn3.IsOn = true;
                    if (setMealUsageInfos == null)
                    {
                        setMealUsageInfos = await _routeService.GetHelpInfo(3);
                    }
                    if (setMealUsageInfos != null)
                    {
                        scenicHelpTable.SetItemCallBack = (o, i) =>
                        {
                            o.GetComponent<QuestionItem>().SetData(setMealUsageInfos[i], i);
                        };
                        scenicHelpTable.InitList(setMealUsageInfos.Count);
                    }
                    break;
            }
        }
        /// <summary>
        /// Creates the shared header under the Header slot, then initialises it with this GUI and
        /// the help title.
        /// </summary>
        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "帮助", GuiHeader.BackType.Normal);
        }
    }
}
