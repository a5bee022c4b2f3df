/*
 * Loads the user's package tour records page by page into RecordDatas and moves the record for the
 * currently chosen line to the front. findTheTop persists across pages, so only the first matching
 * record is moved, and page 1 resets it. ExecuteCommand relays refreshSelfGuideRecord to
 * registered observers, such as the tour GUI, before the base handling.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FensaBex.Common;
using uFrame.Kernel;

namespace TaldeTec
{
    /// <summary>
    /// 自助导览
    /// </summary>
    public class SelfGuideTourDataCtr : ControllerBase
    {
        private SelfGuideTourService selfGuideTourService;
        private LineService lineService;
        public List<PackageTourRecordDto> RecordDatas = new List<PackageTourRecordDto>();
        private bool findTheTop = false;

        private void Awake()
        {
            cache = true;
            selfGuideTourService = uFrameKernel.Container.Resolve<SelfGuideTourService>();
            lineService = uFrameKernel.Container.Resolve<LineService>();
        }

        public async Task LoadRecords(int recordPage, int limit)
        {
            var datas = await selfGuideTourService.GetPackageTourRecords(recordPage, limit);

            // The reset happens after the await, so the previous rows stay in place until the new
            // page arrives; a null page 1 result leaves the list empty.
            if (recordPage == 1)
            {
                findTheTop = false;
                RecordDatas.Clear();
            }

            if (datas == null) return;

            var recordIds = new List<int>();
            var topId = -1;
            for (int i = 0; i < datas.Count; i++)
            {
                // 1.是否有行程中的
                datas[i].isTop = datas[i].user_line_id == lineService.GetChooseUserLineId();

                // 1.5.寻找顶端行程
                if (!findTheTop && datas[i].isTop)
                {
                    findTheTop = true;
                    // This index into RecordDatas assumes every earlier page added exactly limit
                    // records; for example, page 2 with limit 10 and i = 3 gives 13.
                    topId = (recordPage - 1) * limit + i;
                }
                RecordDatas.Add(datas[i]);
                recordIds.Add(datas[i].id);
            }

            // Moving the match to index 0 shifts the records that were before it down by one.
            if (topId >= 0)
            {
                // 3.交换
                var topData = RecordDatas[topId];
                RecordDatas.RemoveAt(topId);
                RecordDatas.Insert(0, topData);
            }

            // Only the ids from the page just fetched are passed on, not the whole list.
            SettingService.Instance.CheckGuideRecordShare(recordIds);
        }

        public override object ExecuteCommand(string cmdName, params object[] cmdArgs)
        {
            if (cmdName == "refreshSelfGuideRecord")
            {
                // Observers registered under this name, such as SelfGuideTourGui.RefreshRecord,
                // receive the command arguments.
                PostNotification("refreshSelfGuideRecord", cmdArgs);
            }

            return base.ExecuteCommand(cmdName, cmdArgs);
        }
    }

}
