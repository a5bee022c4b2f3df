/*
 * Drives the grade screen's view model. Once initialized, it resets the displayed grade and then
 * loads either exchangeable items or grade records, depending on the selected top tab. Login,
 * logout, tab-change and open events all lead into the same refresh. That refresh does nothing
 * until InitializeMyGradeGui has stored a view model.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine.UI;
using uFrame.Kernel;
using UniRx;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;
using Assets.Code.Mine.Services;

namespace TaldeTec
{    
    public class MyGradeGuiController : MyGradeGuiControllerBase
    {
        [Inject]
        public AssetCacheService ImageCacheService;

        [Inject]
        public GradeExchangeItemService GradeExchangeItemService
        {
            get; set;
        }

        [Inject]
        public GradeService GradeService
        {
            get; set;
        }


        /// <summary>
        /// Set only by InitializeMyGradeGui. Every refresh path checks it, so events that arrive
        /// before initialization are ignored.
        /// </summary>
        private MyGradeGuiViewModel _myGradeGuiViewModel;
        /// <summary>
        /// Selected tab: Award picks the exchange-item list, and any other value picks the records
        /// list.
        /// </summary>
        private MyGradeTop _myGradeTop;
        private List<GradeRecordDto> _gradeRecords;

        public override void Setup()
        {
            base.Setup();
            this.OnEvent<LoginEvent>().Subscribe(Login);
            this.OnEvent<LogoutEvent>().Subscribe(Logout);
            this.OnEvent<MyGradeStatusEvent>().Subscribe(ShowType);
            this.OnEvent<OpenMyGradeEvent>().Subscribe(OpenUI);
        }

        public override void InitializeMyGradeGui(MyGradeGuiViewModel viewModel)
        {
            base.InitializeMyGradeGui(viewModel);
            this._myGradeGuiViewModel = viewModel;

            // Initialization always starts on Award, replacing any tab stored by an earlier
            // MyGradeStatusEvent.
            _myGradeTop = MyGradeTop.Award;

            RefreshUI();
        }

        private void RefreshUI()
        {
            if (_myGradeGuiViewModel == null)
            {
                return;
            }

            // The grade is reset before the tab-specific load, so both branches start from a
            // displayed grade of "0".
            RefeshGrade(_myGradeGuiViewModel);

            switch (_myGradeTop)
            {
                case MyGradeTop.Award:
                    GetChangeItems(_myGradeGuiViewModel);
                    break;
                default:
                    GetRecords(_myGradeGuiViewModel);
                    break;
            }
        }

        public override void GetChangeItems(MyGradeGuiViewModel viewModel)
        {
            base.GetChangeItems(viewModel);
        }

        public override async void GetRecords(MyGradeGuiViewModel viewModel)
        {
            base.GetRecords(viewModel);
        }

        private void RefeshGrade(MyGradeGuiViewModel viewModel)
        {
            if (_myGradeGuiViewModel == null)
            {
                return;
            }

            // Always writes "0". The guard above tests the stored field rather than the parameter,
            // so even a non-null argument is skipped before initialization.
            viewModel.MyGrade = "0";
        }

        private void Login(LoginEvent evt)
        {
            RefeshGrade(_myGradeGuiViewModel);
        }

        private void Logout(LogoutEvent evt)
        {
            RefeshGrade(_myGradeGuiViewModel);
        }

        private void ShowType(MyGradeStatusEvent evt)
        {
            // Stored before refreshing so that RefreshUI's switch sees the new tab.
            _myGradeTop = evt.MyGradeTop;
            RefreshUI();
        }

        private void OpenUI(OpenMyGradeEvent evt)
        {
            RefreshUI();
        }
    }
}
