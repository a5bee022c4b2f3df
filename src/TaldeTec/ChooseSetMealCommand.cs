/*
 * ViewModelCommand subclass whose sole payload is the integer Argument, read and written through a
 * plain backing field.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
	public class ChooseSetMealCommand : ViewModelCommand
    {
        private int _Argument;

        public int Argument
        {
            get { return _Argument; }
            set { _Argument = value; }
        }

    }
}
