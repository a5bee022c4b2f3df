/*
 * Shows the grade task list in a TableView and keeps the list off-screen until data has arrived.
 * Init records the content's resting position and moves it aside, and OnDisable moves it aside
 * again. RefreshTask loads, sorts and displays the tasks, then moves the content back to its
 * resting position.
 */
using System.Threading.Tasks;
using UnityEngine;
using System;
using System.Linq;
using FensaBex.Common;
using System.Collections.Generic;
using uFrame.Kernel;

namespace TaldeTec
{
    public class ActivityCommonTaskGui : BaseGui
    {
        private readonly Vector3 _closeFramePos = new Vector3(-1300, 0, 0);

        private List<GradeTaskDto> everydayData;

        TableView tableView;

        private Transform content;

        private Vector3 _startPos;

        public override void Init()
        {
            base.Init();
            GameObjectRef gameObjectRef = GetComponent<GameObjectRef>();
            content = gameObjectRef["View"].transform;
            _startPos = content.localPosition;
            content.localPosition = _closeFramePos;
        }

        public void OnDisable()
        {
            content.localPosition = _closeFramePos;
        }

        public override async void OnInitDataStart()
        {
            await RefreshTask(true);
            base.OnInitDataStart();
        }

        public async Task RefreshTask(bool isStart)
        {
            everydayData = await GradeService.Instance.GetGradeTask();

            if (everydayData == null)
            {
                TipManager.Instance.Toast("数据异常");
                return;
            }

            // Uncollected tasks come first, with finished ones before unfinished ones, and
            // collected tasks go last. This matches the status order used in
            // ActivityCommonTaskController.
            everydayData = everydayData.OrderBy(p => p.is_get).ThenBy(p => !p.is_complete).ToList();

            if (tableView == null)
            {
                tableView = content.gameObject.GetComponent<TableView>();

                // The callback reads the everydayData field rather than a captured list, so later
                // reloads show the newly sorted data.
                tableView.SetItemCallBack = (o, i) =>
                {
                    o.GetComponent<CommonTaskItem>().SetDate(everydayData[i]);
                };

                tableView.InitList(everydayData.Count);
            }
            else
            {
                tableView.ReLoad(everydayData.Count, true, true);
            }

            content.localPosition = _startPos;
            // Only reloads after the first one publish the grade refresh event. The first load,
            // from OnInitDataStart, passes true.
            if (!isStart)
            {
                this.Publish(new RefreshUserGradeEvent());
            }
        }
    }
}
