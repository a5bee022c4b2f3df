namespace TaldeTec
{
    public partial class UserGradeInfoView : UserGradeInfoViewBase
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
        /// The following method can be overridden by GradeChanged
        /// </summary>
        public override void GradeChanged(int arg1)
        {
            // Hands the raw grade value to GradeInfoState for display.
            GradeInfoState.SetGrade(arg1);
        }
    }
}
