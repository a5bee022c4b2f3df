/*
 * Gives RouteInfo view models their Refresh behaviour: the main route's name is fetched from
 * RouteService and stored in RouteName.
 */
using System;
using System.Threading.Tasks;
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
    public class RouteInfoController : RouteInfoControllerBase
    {
        [Inject]
        public RouteService RouteService { get; set; }

        /// <summary>
        /// Async void wrapper that lets the base command hook start RefreshAsync; other code can
        /// await RefreshAsync directly.
        /// </summary>
        public override async void Refresh(RouteInfoViewModel viewModel)
        {
            await RefreshAsync(viewModel);
        }

        public async Task RefreshAsync(RouteInfoViewModel viewModel)
        {
            // GetMainRouteName yields null when the request fails, and RouteName then becomes
            // null.
            viewModel.RouteName =await RouteService.GetMainRouteName();
        }
    }
}
