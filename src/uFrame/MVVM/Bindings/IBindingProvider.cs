/*
 * Contract that binds a ViewBase and unbinds it again.
 */
using uFrame.MVVM.Views;

namespace uFrame.MVVM.Bindings
{
    public interface IBindingProvider
    {
        void Bind(ViewBase view);
        void Unbind(ViewBase viewBase);
    }
}
