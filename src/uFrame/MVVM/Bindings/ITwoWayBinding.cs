/*
 * Binding that extends IBinding with a bind in the reverse direction.
 */
namespace uFrame.MVVM.Bindings
{
    public interface ITwoWayBinding : IBinding
    {
        void BindReverse();
    }
}
