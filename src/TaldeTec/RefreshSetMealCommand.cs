/*
 * ViewModelCommand subclass whose only data is an integer Argument held in a backing field.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class RefreshSetMealCommand : ViewModelCommand
    {
        private int _Argument;

        public int Argument
        {
            get { return _Argument; }
            set { _Argument = value; }
        }

    }
}
