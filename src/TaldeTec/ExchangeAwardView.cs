namespace TaldeTec
{
    public partial class ExchangeAwardView : ExchangeAwardViewBase
    {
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
        /// Before binding the id goes into the seed field; afterwards it goes straight to the view
        /// model.
        /// </summary>
        public void SetData(int awardId)
        {
            if (ExchangeAward == null)
            {
                _AwardId = awardId;
                return;
            }
            ExchangeAward.AwardId = awardId;
        }

        public void Exchange()
        {
            this.ExecuteAddUserAward();
        }
    }
}
