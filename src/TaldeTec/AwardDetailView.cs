namespace TaldeTec
{
    public partial class AwardDetailView : AwardDetailViewBase
    {
        /// <summary>
        /// The following method can be overridden by AwardParametersCreateView
        /// </summary>
        public override uFrame.MVVM.Views.ViewBase AwardParametersCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            // Clones the AwardParameterItem template and activates the copy, since the template
            // itself may be inactive.
            var curView = InstantiateView(AwardParameterItem.gameObject, viewModel);
            curView.gameObject.SetActive(true);
            return curView;
        }
        
        /// <summary>
        /// This Method is called after the ViewModel is initialized.    /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        
        /// <summary>
        /// This Method is called immediately after the view is bound to it's viewmodel    /// </summary>
        public override void Bind()
        {
            base.Bind();
        }
        
        /// <summary>
        /// The following method can be overridden by AwardParametersAdded
        /// </summary>
        public override void AwardParametersAdded(uFrame.MVVM.Views.ViewBase view)
        {
        }
        
        /// <summary>
        /// The following method can be overridden by AwardParametersRemoved
        /// </summary>
        public override void AwardParametersRemoved(uFrame.MVVM.Views.ViewBase view)
        {
            // Removed rows are only deactivated, not destroyed, so their GameObjects remain under
            // the parent.
            view.gameObject.SetActive(false);
        }
        
        /// <summary>
        /// The following method can be overridden by AwardIdChanged
        /// </summary>
        public override void AwardIdChanged(int arg1)
        {
            // A new id reloads the award data and then its reminder state; both are async commands
            // whose order of completion is not ensured.
            this.ExecuteRefreshAward();
            this.ExecuteGetAwardHint();
        }
        
        /// <summary>
        /// The following method can be overridden by AwardDetailImageChanged
        /// </summary>
        public override void AwardDetailImageChanged(UnityEngine.Texture2D arg1)
        {
            AwardDetailIcon.SetAwardIcon(arg1);
        }
        
        public void SetData(Assets.Code.Grade.Services.AwardStore awardStore)
        {
            // Before binding there is no view model, so the values are stored in the seed fields
            // and applied by InitializeViewModel.
            if (AwardDetail == null)
            {
                _AwardGrade = awardStore.AwardGrade;
                _AwardName = awardStore.AwardName;
                _AwardExplain = awardStore.AwardExplain;
                _AwardDetailImage = awardStore.AwardDetailImage;
                _AwardId = awardStore.AwardId;

                UnityEngine.Debugger.Log(_AwardGrade);
                return;
            }
            AwardDetail.AwardGrade = awardStore.AwardGrade;
            AwardDetail.AwardName = awardStore.AwardName;
            AwardDetail.AwardExplain = awardStore.AwardExplain;
            AwardDetail.AwardDetailImage = awardStore.AwardDetailImage;
            // Id is assigned last so AwardIdChanged refreshes with the other fields already
            // updated.
            AwardDetail.AwardId = awardStore.AwardId;
        }

        public override void UserAwardHintChanged(bool arg1)
        {
            UnityEngine.Debugger.Log(arg1);
            // Checked adds a reminder, unchecked deletes it; a bind-time callback with false sends
            // a delete as well.
            if (arg1)
            {
                this.ExecuteAddAwardHint();
            }
            else
            {
                this.ExecuteDeleteAwardHint();
            }
        }
    }
}
