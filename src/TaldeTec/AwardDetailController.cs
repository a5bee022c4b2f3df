/*
 * Loads an award's parameter list into an award detail view model and handles the hint commands
 * for that award through the injected AwardServices. Commands arrive through the base class
 * handlers. RefreshAward fetches the parameters and reconciles the AwardParameters list, drawing
 * each entry through AwardParameterController. A private flag gates adding and deleting the hint.
 * It is cleared on initialization, on refresh and on each hint query, and it is set only after
 * GetAwardHint's status request has completed, so add or delete does nothing until a fresh status
 * query has finished.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using System;
    using System.Collections.Generic;
    using uFrame.Attributes;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using UniRx;
    using UnityEngine;
    using Assets.Code.Grade.Services;

    public class AwardDetailController : AwardDetailControllerBase
    {
        [Inject]
        public AwardServices AwardServices;

        [Inject]
        public AwardParameterController AwardParameterController;



        /// <summary>
        /// Stored by InitializeAwardDetail; Refresh always draws into this view model rather than
        /// the one carried by the refresh command.
        /// </summary>
        private AwardDetailViewModel mAwardDetailViewModel;
        
        /// <summary>
        /// True only after the latest hint status request has completed; AddAwardHint and
        /// DeleteAwardHint skip the service call while it is false.
        /// </summary>
        private bool _isActionAwardHint;

        public override void InitializeAwardDetail(AwardDetailViewModel viewModel)
        {
            base.InitializeAwardDetail(viewModel);
            mAwardDetailViewModel = viewModel;
            _isActionAwardHint = false;
        }

        public override void RefreshAward(AwardDetailViewModel viewModel)
        {
            // Clearing the flag here means add or delete hint requests after a refresh are ignored
            // until GetAwardHint runs and completes again.
            _isActionAwardHint = false;
            Refresh(viewModel.AwardId);
        }

        public override void GetAwardHint(AwardDetailViewModel viewModel)
        {
            _isActionAwardHint = false;
            GetUserAwardHint(viewModel);
        }

        /// <summary>
        /// Stores the fetched status on the view model before setting the flag, so add or delete is
        /// enabled only once UserAwardHint is filled in.
        /// </summary>
        private async void GetUserAwardHint(AwardDetailViewModel viewModel) {
            viewModel.UserAwardHint = await AwardServices.GetAwardHintStatus(viewModel.AwardId);
            _isActionAwardHint = true;
        }

        private async void Refresh(int awardId)
        {
            CreateView(await AwardServices.GetAwardParameters(awardId), mAwardDetailViewModel, DrawData);
        }
        
        
        /// <summary>
        /// Reuses existing parameter view models by position and creates more only when data is
        /// longer. Example: with 2 existing and 3 items, the first two are reused and one is added.
        /// Extra old entries are removed when data is shorter.
        /// </summary>
        private void CreateView<T>(List<T> data, AwardDetailViewModel awardDetailViewModel, Action<int, AwardParameterViewModel, T> draw) {
            int index = 0;
            foreach (var parameter in data) {
                index++;
                AwardParameterViewModel viewModel;
                // index is one-based here, so Count >= index means a view model already exists at
                // position index - 1 and can be reused.
                if (awardDetailViewModel.AwardParameters.Count >= index) {
                    viewModel = awardDetailViewModel.AwardParameters[index - 1];
                } else {
                    viewModel = this.CreateViewModel<AwardParameterViewModel>(null);
                    awardDetailViewModel.AwardParameters.Add(viewModel);
                }

                draw(index, viewModel, parameter);
            }
            while (awardDetailViewModel.AwardParameters.Count > data.Count) {
                awardDetailViewModel.AwardParameters.RemoveAt(awardDetailViewModel.AwardParameters.Count - 1);
            }
        }

        /// <summary>
        /// The index passed by CreateView is not used; only the view model and the DTO are handed
        /// on.
        /// </summary>
        void DrawData(int index, AwardParameterViewModel vm, AwardParameterDto awardDto) {
            AwardParameterController.SetData(vm, awardDto);
        }
      

        private async void AddAwardHint(int awardId) {
            if (_isActionAwardHint) {
                // On success this also starts the hint message request without awaiting it, then
                // shows a toast.
                if (await AwardServices.AddAwardHint(awardId)) {
                    AddAwardMessage();
                    FensaBex.Common.TipManager.Instance.Toast("已开启积分兑换提醒");
                }
            }

        }

        private async void DeleteAwardHint(int awardId) {
            if (_isActionAwardHint) {
                if (await AwardServices.DeleteAwardHint(awardId)) {
                    FensaBex.Common.TipManager.Instance.Toast("已取消提醒");
                }
            }
        }

        public override void AddAwardHint(AwardDetailViewModel viewModel) {
            AddAwardHint(viewModel.AwardId);
        }

        public override void DeleteAwardHint(AwardDetailViewModel viewModel) {
            DeleteAwardHint(viewModel.AwardId);
        }

        private async void AddAwardMessage() {
            await AwardServices.AwardHintMessage();
        }
    }
}
