/*
 * Turns a tap on one search-result row into navigation. Awake resolves the setting, place and
 * route services from the kernel container and attaches an async click handler, and SetViewModel
 * supplies the row data and label. The handler reads _viewModel when clicked, so a row rebound to
 * another result acts on the latest one. Unless the lite lock check returns true, a click closes
 * the GUI named SearchGui, requests the main footer panel, stores the entry in search history and
 * publishes a ClickPoiEvent chosen by place type.
 */
using FensaBex.Common;
using System;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
using TaldeTec.ViewModels;

namespace TaldeTec
{
    public class SearchItemView : SearchItemViewBase
    {
        public SearchItemViewModel _viewModel;
		public Text Name;

		private SettingService _settingService;
		private PlaceService placeService;
		private RouteService routeService;

        private void Awake()
        {
            _settingService = uFrameKernel.Container.Resolve<SettingService>();
            placeService = uFrameKernel.Container.Resolve<PlaceService>();
            routeService = uFrameKernel.Container.Resolve<RouteService>();
            EventTriggerListener.Get(gameObject).OnClick += async o =>
            {
                if (UserService.Instance.IsLiteLock(true))
                {
                    return;
                }
                GuiManager.Instance.Close("SearchGui");
                Publish(new OpenMainFooterPanelEvent { PanelType = FooterPanelType.Main });

                var data = new SearchData()
                {
                    Name = _viewModel.Name,
                    PlaceId = _viewModel.PlcaeId,
                    CacheTime = DateTime.Now,
                    PlaceType = (PlaceType)_viewModel.PlaceType
                };
                // History is written before the place lookup is awaited, so it is recorded
                // whatever the lookup returns.
                _settingService.CacheSearchHistory(data);

                // Place results first look for an explore entry: if one exists the click targets
                // its own id as Find, else the raw place id as Place. Any other type publishes the
                // chosen place type first, then a PublicPlace click with the place id.
                if (_viewModel.PlaceType == (int)PlaceType.Place)
                {
                    var placeExplore = await placeService.GetPlaceExploreByPlaceId(_viewModel.PlcaeId);

                    if (placeExplore != null)
                    {
                        Publish(new ClickPoiEvent
                        {
                            ItemType = ClickPoiType.Find,
                            ItemId = placeExplore.id
                        });
                    }
                    else
                    {
                        Publish(new ClickPoiEvent
                        {
                            ItemType = ClickPoiType.Place,
                            ItemId = _viewModel.PlcaeId
                        });
                    }
                }
                else
                {
                    Publish(new ChooseSearchPlaceTypeEvent
                    {
                        PlaceType = (PlaceType)_viewModel.PlaceType
                    });
                    Publish(new ClickPoiEvent
                    {
                        ItemType = ClickPoiType.PublicPlace,
                        ItemId = _viewModel.PlcaeId
                    });
                }
            };
        }

        public void SetViewModel(SearchItemViewModel vm)
        {
            _viewModel = vm;
            Name.text = vm.Name;
        }
    }
}
