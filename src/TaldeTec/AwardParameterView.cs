namespace TaldeTec
{
    public partial class AwardParameterView : AwardParameterViewBase
    {
        /// <summary>
        /// This Method is called after the ViewModel is initialized.    /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            // No extra setup; all behaviour comes from the base bindings.
            base.InitializeViewModel(model);
        }
        
        /// <summary>
        /// This Method is called immediately after the view is bound to it's viewmodel    /// </summary>
        public override void Bind()
        {
            base.Bind();
        }
    }
}
