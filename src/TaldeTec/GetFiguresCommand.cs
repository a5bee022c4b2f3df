/*
 * Command with no payload beyond the command object itself.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
	public class GetFiguresCommand : ViewModelCommand
    {
    }
}
