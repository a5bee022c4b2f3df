/*
 * Observer contract that adds or removes bindings one at a time, plus Unbind.
 */
namespace uFrame.MVVM.Bindings
{
    public interface IViewModelObserver
    {
        void AddBinding(IBinding binding);
        void RemoveBinding(IBinding binding);
        void Unbind();
    }
}
