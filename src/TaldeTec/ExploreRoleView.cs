/*
 * View bound to an ExploreARViewModel. Whenever the bound ExploreId property reports a change, the
 * view writes the value back if it differs and then runs the model's ExecuteIdChange.
 */
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace TaldeTec
{
    public class ExploreRoleView : ExploreRoleViewBase
    {
        private  ExploreARViewModel _vm;
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            // `as` leaves _vm null for any other model type, and ExploreIdChanged would then
            // throw.
            _vm = model as ExploreARViewModel;
        }
        public override void Bind()
        {
            base.Bind();
        }
        public override void ExploreIdChanged(string arg1)
        {
            base.ExploreIdChanged(arg1);
            if (_vm.ExploreId != arg1)
                _vm.ExploreId = arg1;
            _vm.ExecuteIdChange();
        }
    }
}
