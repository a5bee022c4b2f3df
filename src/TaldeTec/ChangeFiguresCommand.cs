/*
 * Command whose only payload is an integer Argument kept in a backing field.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
	public class ChangeFiguresCommand : ViewModelCommand
	{
		private int _Argument;

		public int Argument
		{
			get { return _Argument; }
			set { _Argument = value; }
		}

	}
}
