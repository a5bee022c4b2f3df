/*
 * Command object sent through the Refresh signals. It adds one integer, Argument, which stays 0
 * unless it is set.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    
    public class RefreshCommand : ViewModelCommand
    {
        
        private int _Argument;
        
        public int Argument
        {
            get
            {
                return _Argument;
            }
            set
            {
                _Argument = value;
            }
        }
    }
}
