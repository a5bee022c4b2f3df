/*
 * ViewModelCommand subclass carrying one integer Argument, read and written through a backing
 * field.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
	public class RefreshFigureDetailCommand : ViewModelCommand
    {
        private int _Argument;

        public int Argument
        {
            get { return _Argument; }
            set { _Argument = value; }
        }

    }
}
