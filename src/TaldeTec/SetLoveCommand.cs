using uFrame.MVVM.ViewModels;

namespace TaldeTec {
    /// <summary>
    /// Payload of the PublicComment SetLove signal; Argument is the id of the liked target.
    /// </summary>
    public class SetLoveCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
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
