/*
 * Command contract whose Sender property holds the originating ViewModel.
 */
namespace uFrame.MVVM.ViewModels
{
    public interface IViewModelCommand
    {
        ViewModel Sender { get; set; }
    }
}
