using FensaBex.Common;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Adds nothing to the generated base yet; both overrides only forward.
    /// </summary>
    public class RouteInfoView : RouteInfoViewBase
    {
        /// <summary>
        /// Called when the view is initialized with a ViewModel
        /// Note: Databinding is not available at this moment
        /// </summary>
        /// <param name="model"></param>
		protected override void InitializeViewModel(ViewModel model)
        {
            // Databinding is not yet available here, so only model setup belongs in this method.
            base.InitializeViewModel(model);
        }

        /// <summary>
        /// Called when the view should bind to signals
        /// </summary>
        public override void Bind()
        {
            // Keep the base call first so the generated bindings are in place before any added
            // here.
            base.Bind();
        }
    }
}
