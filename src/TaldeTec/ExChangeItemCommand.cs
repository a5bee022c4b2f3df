/*
 * Command object for the exchange request. Its int Argument is the value ExecuteExChangeItem sends
 * and the controller passes on to the service.
 */
using uFrame.Attributes;
using uFrame.MVVM.ViewModels;
namespace TaldeTec {
    public class ExChangeItemCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
        private int _Argument;

        public int Argument {
            get {
                return _Argument;
            }
            set {
                _Argument = value;
            }
        }
    }
}
