/*
 * The non-generic manager adds and removes ViewModels; the generic one restricts T to ViewModel
 * and adds typed Add and Remove, an IList and typed enumeration.
 */
using System.Collections;
using System.Collections.Generic;

namespace uFrame.MVVM.ViewModels
{
    public interface IViewModelManager : IEnumerable
    {
        void Add(ViewModel viewModel);
        void Remove(ViewModel viewModel);
    }

    public interface IViewModelManager<T> : IViewModelManager, IEnumerable, IEnumerable<T> where T : ViewModel
    {
        void Add(T viewModel);
        void Remove(T viewModel);
        IList<T> ViewModels { get; }
    }
}
