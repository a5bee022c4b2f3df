/*
 * Command object for the refresh request. Its bool Argument is the value ExecuteRefreshData passes
 * along to the controller.
 */
using uFrame.Attributes;
using uFrame.MVVM.ViewModels;
namespace TaldeTec {
    public class RefreshDataCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
        private bool _Argument;

        public bool Argument {
            get {
                return _Argument;
            }
            set {
                _Argument = value;
            }
        }
    }
}
