/*
 * Resolver that finds a view GameObject by ViewModel or by name.
 */
using UnityEngine;
using uFrame.MVVM.ViewModels;

namespace uFrame.MVVM.Views
{
    public interface IViewResolver
    {
        GameObject FindView(ViewModel model);
        GameObject FindView(string viewName);
    }
}
