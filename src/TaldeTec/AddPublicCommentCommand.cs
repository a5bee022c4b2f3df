/*
 * Command that carries one string Argument on top of ViewModelCommand. The property only reads and
 * writes a private backing field, with no checks, so null or empty text passes through unchanged.
 */
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;
using TaldeTec;
namespace TaldeTec {
    public class AddPublicCommentCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
        
        private string _Argument;

        public string Argument {
            get {
                return this._Argument;
            }
            set {
                this._Argument = value;
            }
        }
    }
}
