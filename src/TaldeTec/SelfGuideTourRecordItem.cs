/*
 * Table cell for one package tour record: its title with used and total counts, its validity
 * dates, its item rows, and a route button that opens or closes the record's trip. openGo and
 * closeGo mirror the record's isTop flag. The route button reads closeGo to choose between closing
 * the current trip and picking a new one.
 */
using FensaBex.Common;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class SelfGuideTourRecordItem : IrregularTableViewCell
    {
        [SerializeField]
        private Text tourName;
        [SerializeField]
        private GameObject detailBtnGo;
        [SerializeField]
        private GameObject routeBtn;
        [SerializeField]
        private GameObject openGo;
        [SerializeField]
        private GameObject closeGo;
        [SerializeField]
        private Text timeText;
        [SerializeField]
        private SelfGuideTourRecordContentView contentView;

        private PackageTourRecordDto recordDto;
        /// <summary>
        /// Package name, then used and total counts; for example, 1 of 3 used reads 'name (1/3)'.
        /// </summary>
        private const string PackageNameStr = "{0} ({1}/{2})";

        void Awake()
        {
            EventTriggerListener.Get(detailBtnGo).OnClick += o =>
            {
                GuiManager.Instance.Open<SelfGuideImageTextGui>(recordDto.travel_package_id);
            };

            EventTriggerListener.Get(routeBtn).OnClick += o =>
            {
                // An active close button means this record is the current trip, so a click asks
                // whether to close it.
                if (closeGo.activeSelf)
                {
                    TipManager.Instance.ShowNewPop1("<size=25>是否关闭当前行程</size>", GeneralText.PopTitle1, "确定", "取消", () =>
                    {
                        var routeService = uFrameKernel.Container.Resolve<LineService>();
                        routeService.CancleLine();
                        CoreMgr.Instance.GetController<RouteStationCtrl>("RouteStationCtrl").PostNotification("closeRouteStationNotice");
                        openGo.SetActive(true);
                        closeGo.SetActive(false);
                        // isTop is cleared on the record itself, so a later redraw of this cell
                        // shows the open button.
                        recordDto.isTop = false;
                        Publish(new ChangeAutoVoiceEvent(){isOn = false});
                        Publish(new RreshMapPointInfoEvent_Receive());
                    });
                }
                else
                {
                    // This is null when the record has no unused member item, and ChooseWharfGui
                    // then receives null.
                    var userPackageItemId = recordDto.UnUseMemberItem?.user_package_item_id;
                    var routeService = uFrameKernel.Container.Resolve<LineService>();
                    // If a trip is already running, the user confirms the switch first; otherwise
                    // the wharf chooser opens directly.
                    if (routeService.HaveRouteLine)
                    {
                        TipManager.Instance.ShowNewPop1("<size=25>是否切换行程</size>", GeneralText.PopTitle1, "确定", "取消", () =>
                        {
                            GuiManager.Instance.Open<ChooseWharfGui>(recordDto.user_line_id, recordDto.travel_package_id, userPackageItemId);
                        });
                    }
                    else
                    {
                        GuiManager.Instance.Open<ChooseWharfGui>(recordDto.user_line_id, recordDto.travel_package_id, userPackageItemId);
                    }
                    
                }
            };
        }

        public void SetData(PackageTourRecordDto data)
        {
            recordDto = data;
            tourName.text = string.Format(PackageNameStr, recordDto.travel_package_name, recordDto.used_count, recordDto.count);
            contentView.Show(recordDto.user_package_items, recordDto.user_line_id, recordDto.travel_package_id);
            timeText.text = $"使用有效期:{recordDto.start_time.ToString("yyyy-MM-dd")}至{recordDto.end_time.ToString("yyyy-MM-dd")}";
            Guide();
            openGo.SetActive(!data.isTop);
            closeGo.SetActive(data.isTop);
            // Forcing the rebuild makes the cell's RectTransform reflect the new content height at
            // once, rather than on the next layout pass.
            LayoutRebuilder.ForceRebuildLayoutImmediate(RectTransform);
        }

        private void Guide()
        {
            // Guide step 12 is marked done before the route hint is published, so the hint goes
            // out only for the first cell drawn while the step is open.
            if (!SettingService.Instance.IsGuideComplete(12))
            {
                SettingService.Instance.SetGuideComplete(12);

                Publish(new OpenUserPackageHintEvent()
                {
                    RoutePos = routeBtn.transform
                });
            }
        }
    }
}
