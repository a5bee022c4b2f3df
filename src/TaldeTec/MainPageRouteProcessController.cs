/*
 * Controller for the route progress view model. Setup subscribes RefreshProcess to
 * MainPageRouteProcessRefresEvent. Initialization asks RouteService for the main page route id and
 * passes it to RefreshProcess inside a new event.
 */
using System;
using UniRx;
using uFrame.IOC;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec {
    public class MainPageRouteProcessController : MainPageRouteProcessControllerBase {

        [Inject]
        public RouteService RouteService { get; set; }

        public override void Setup() {
            base.Setup();
            OnEvent<MainPageRouteProcessRefresEvent>().Subscribe(RefreshProcess);
        }

        /// <summary>
        /// Holds the most recently initialized view model; a later initialization overwrites it.
        /// </summary>
        private MainPageRouteProcessViewModel _viewModel;
        private int _routeId;
        /// <summary>
        /// Because this is async void, the caller gets control back at the await, before the route
        /// id arrives. The base call registers the view model first.
        /// </summary>
        public override async void InitializeMainPageRouteProcess(MainPageRouteProcessViewModel viewModel) {
            base.InitializeMainPageRouteProcess(viewModel);
            _viewModel = viewModel;
            MainPageRouteProcessRefresEvent evt = new MainPageRouteProcessRefresEvent();
            int routeId =await RouteService.GetMainpageRouteId();
            evt.RouteId = routeId;
            RefreshProcess(evt);
        }

        private async void RefreshProcess(MainPageRouteProcessRefresEvent evt) {
        }
    }
}
