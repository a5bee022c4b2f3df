/*
 * Declares RefreshCardsCommand, a ViewModelCommand subclass that adds no members.
 */
namespace TaldeTec
{
    public class RefreshCardsCommand : uFrame.MVVM.ViewModels.ViewModelCommand
    {
    }
}
