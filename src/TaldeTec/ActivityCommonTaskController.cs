/*
 * Loads the grade tasks from GradeService and turns each one into a CommonTaskViewModel on an
 * activity view model's CommonTasks list. A GetTasks command enters through GetTasksHandler.
 * Refresh reruns the same load against the view model stored by InitializeActivityCommonTask, so
 * that initializer must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UniRx;
using uFrame.IOC;
using UnityEngine;

namespace TaldeTec
{
    public class ActivityCommonTaskController : ActivityCommonTaskControllerBase
    {
        [Inject]
        public AssetCacheService ImageCacheService;

        [Inject]
        public GradeService GradeService;

        /// <summary>
        /// Stored by InitializeActivityCommonTask so Refresh can reload without a command. It stays
        /// null until then.
        /// </summary>
        private ActivityCommonTaskViewModel _activityCommonTaskViewModel;

        private List<GradeTaskDto> _everydayData;

        public override void Setup()
        {
            base.Setup();
        }

        public override void InitializeActivityCommonTask(ActivityCommonTaskViewModel viewModel)
        {
            base.InitializeActivityCommonTask(viewModel);
            _activityCommonTaskViewModel = viewModel;
        }

        /// <summary>
        /// The GetTasks command reaches here through GetTasksHandler.
        /// </summary>
        public override async void GetTasksHandler(GetTasksCommand command)
        {
            // A sender of any other type becomes null through the as cast, and GetTasks then
            // returns without doing anything.
            await GetTasks(command.Sender as ActivityCommonTaskViewModel);
        }

        public new async Task GetTasks(ActivityCommonTaskViewModel viewModel)
        {
            if (viewModel == null)
            {
                return;
            }
            Debugger.Log("刷新任务");

            // A null result leaves the existing CommonTasks untouched, because the Clear below
            // runs only after this check.
            _everydayData = await GradeService.GetGradeTask();

            if (_everydayData == null)
            {
                return;
            }

            viewModel.CommonTasks.Clear();

            List<CommonTaskViewModel> commonTask = new List<CommonTaskViewModel>();
            foreach (GradeTaskDto item in _everydayData)
            {
                CommonTaskViewModel todayView = new CommonTaskViewModel(EventAggregator);
                todayView.GradeTaskId = item.id;
                todayView.TargetValue = "" + item.value;
                todayView.CurrentValue = "" + item.progress;
                todayView.TaskName = item.name;
                // This is float division: progress 3 of value 5 gives 0.6, and a value of 0 gives
                // Infinity or NaN rather than an exception.
                todayView.Schedule = (float)item.progress / (float)item.value;
                if (item.awards != null && item.awards.Length > 0)
                {
                    todayView.GradeValue = item.awards[0].num.ToString();
                }
                else
                {
                    todayView.GradeValue = 0.ToString();
                }

                // The status codes are 0 for finished but not collected, 1 for still in progress,
                // and 2 for finished and collected.
                if (item.is_complete)
                {
                    if (item.is_get)
                    {
                        todayView.Status = 2;
                    }
                    else
                    {
                        todayView.Status = 0;
                    }
                }
                else
                {
                    todayView.Status = 1;
                }
                commonTask.Add(todayView);

            }
            // The ascending sort on Status puts collectable tasks first, then tasks in progress,
            // then collected ones. OrderBy is stable, so the service's order holds within each
            // group.
            viewModel.CommonTasks.AddRange(commonTask.OrderBy(p => p.Status));
        }
        async Task Refresh()
        {
            if (_activityCommonTaskViewModel == null)
            {
                Debugger.Log("CommonTaskViewModel为空，无法刷新");
                return;
            }
            else
            {
               await GetTasks(_activityCommonTaskViewModel);
            }
        }
    }
}
