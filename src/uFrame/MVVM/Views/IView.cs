/*
 * View contract: it observes bindings and exposes its ViewModel, that ViewModel's type, and a
 * settable name.
 */
using System;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;

namespace uFrame.MVVM.Views
{
    public interface IView : IViewModelObserver
    {
        ViewModel ViewModelObject { get; }
        Type ViewModelType { get; }
        string ViewName { get; set; }
    }
}
