/*
 * Untyped view of an observable property: its value, name, owner and type, a UniRx Unit stream,
 * and a subscription that takes an object callback.
 */
using System;
using UniRx;

namespace uFrame.MVVM.ViewModels
{
    public interface IObservableProperty
    {
        object ObjectValue { get; set; }
        string PropertyName { get; }
        ViewModel Owner { get; set; }
        Type ValueType { get; }
        IObservable<Unit> AsUnit { get; }
        IDisposable SubscribeInternal(Action<object> propertyChanged);
    }
}
