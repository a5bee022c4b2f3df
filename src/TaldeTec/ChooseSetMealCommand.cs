using uFrame.MVVM.ViewModels;
using uFrame.Serialization;

namespace TaldeTec
{
	/// <summary>
	/// Command whose int argument names the chosen set meal.
	/// </summary>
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
