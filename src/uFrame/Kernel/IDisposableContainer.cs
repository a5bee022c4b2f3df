/*
 * Contract exposing a settable UniRx CompositeDisposable that groups subscriptions so they can be
 * disposed together.
 */
using UniRx;

namespace uFrame.Kernel
{
    public interface IDisposableContainer
    {
        CompositeDisposable Disposer { get; set; }
    }
}
