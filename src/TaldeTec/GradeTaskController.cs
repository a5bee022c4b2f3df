/*
 * Extends GradeTaskControllerBase and receives an AssetCacheService and a GradeService through
 * uFrame IOC injection. Setup, InitializeGradeTask and GetGradeTask override base members and pass
 * straight through to them. Beside these it holds a GradeTaskViewModel field and four GradeTaskDto
 * lists, plus private handlers that take refresh, login and logout events.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using TaldeTec;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    public class GradeTaskController : GradeTaskControllerBase
    {
        /// <summary>
        /// The inject attribute has the container assign this public field, so it is null until
        /// injection has run.
        /// </summary>
        [uFrame.IOC.Inject]
        public AssetCacheService ImageCacheService;

        [uFrame.IOC.Inject]
        public GradeService GradeService;

        private GradeTaskViewModel gradeTaskViewModel;
        public override void Setup()
        {
            base.Setup();
        }

        /// <summary>
        /// Calling base keeps the base class's initialization for the view model, which it receives
        /// unchanged.
        /// </summary>
        public override void InitializeGradeTask(GradeTaskViewModel viewModel)
        {
            base.InitializeGradeTask(viewModel);
        }

        private List<GradeTaskDto> everydayData;
        private List<GradeTaskDto> inviteData;
        private List<GradeTaskDto> onLineData;
        private List<GradeTaskDto> shareData;

        public override void GetGradeTask(GradeTaskViewModel viewModel)
        {
            base.GetGradeTask(viewModel);
        }

        void Refresh(RefreshTaskTypeEvent evt)
        {
        }

        void RefreshData(GradeTaskViewModel viewModel)
        {
        }

        void Login(LoginEvent evt)
        {
        }
        void Logout(LogoutEvent evt)
        {
        }
    }
}
