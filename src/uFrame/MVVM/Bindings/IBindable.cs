/*
 * Contract that accepts a binding and returns an IDisposable.
 */
using System;

namespace uFrame.MVVM.Bindings
{
    public interface IBindable
    {
        IDisposable AddBinding(IDisposable binding);
    }
}
