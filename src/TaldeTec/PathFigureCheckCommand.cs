/*
 * Command whose single payload is an integer Argument in a backing field.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
	public class PathFigureCheckCommand : ViewModelCommand
	{
		private int _Argument;

		public int Argument
		{
			get { return _Argument; }
			set { _Argument = value; }
		}

	}
}
