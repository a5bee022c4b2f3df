/*
 * Gives ExploreInfo view models their Refresh behaviour: the explore is looked up by id through
 * the injected RouteService, and its name is copied into ExploreName.
 */
using System;
using Debug = UnityEngine.Debug;
using UnityEngine;
using UnityEngine.UI;
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Json;

namespace TaldeTec
{
    public class ExploreInfoController : ExploreInfoControllerBase
    {
        [Inject]
        public RouteService RouteService { get; set; }    
        /// <summary>
        /// Because this is async void, RefreshHandler returns before the lookup finishes, and
        /// ExploreName is set later.
        /// </summary>
        public override async void Refresh(ExploreInfoViewModel viewModel, int arg)
        {
            base.Refresh(viewModel, arg);
            var info = await RouteService.GetLocalExploreById(arg);
            // If the id is not among the cached explores of the main route, the lookup returns
            // null and ExploreName keeps its old value.
            if(info != null)
            {
                viewModel.ExploreName = info.name;
            }
        }
        public ExploreInfoController()
        {
        }
    }
}
