namespace TaldeTec
{
    public partial class IsAdministratorView : IsAdministratorViewBase
    {
        /// <summary>
        /// The following method can be overridden by IsAdministratorChanged
        /// </summary>
        public override void IsAdministratorChanged(bool arg1)
        {
            // Forwards each administrator value, including the initial one unless
            // only-when-changed is set.
            CheckQRCode.SetAdministor(arg1);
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
        /// This Method is called after the view is bound to it's viewmodel and all view events
        /// have been subscribed / bound.    /// </summary>
        public override void AfterBind()
        {
            base.AfterBind();
            // Queries the administrator status once all bindings exist, so the reply reaches
            // IsAdministratorChanged.
            this.GetPersonal();
        }

        public void GetPersonal()
        {
            // Without a bound view model the command would have nowhere to go, so the call returns
            // silently.
            if (!this.IsBound)
            {
                return;
            }
            this.ExecuteGetAdministrator();
        }
    }
}
