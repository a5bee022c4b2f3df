/*
 * Backs the place search. InitSearchData loads all places, plus public places whose type can be
 * mapped, into an in-memory list. SearchPlace filters that list by substring and rebuilds the
 * Searchs collection of the search view model. The view model is captured in InitializeSearch, so
 * searching works only after initialization, and results draw only on what InitSearchData has
 * added so far. Search history lives in SettingService; it is read on each access through
 * SearchData and cleared when a DeleteHistoryEvent arrives.
 */
using System;
using System.Threading.Tasks;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.IOC;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System.Linq;
using uFrame.MVVM.Services;
using TaldeTec.ViewModels;
using Newtonsoft.Json.Linq;
using UniRx;

namespace TaldeTec {
    public class SearchController : SearchControllerBase 
    {
        [Inject]
        public SettingService SettingService { get; set; }

        [Inject]
        public PlaceService PlaceService { get; set; }

        [Inject]
        public RouteService RouteService { get; set; }

        [Inject]
        public PublicPlaceService PublicPlaceService { get; set; }

        /// <summary>
        /// Fixed recommendation entries, each pairing a display name with an explore id.
        /// </summary>
        public List<Recommend> Recommends = new List<Recommend>()
        {
            new Recommend() { Name = "菽庄花园", ExploreId = 26 },
            new Recommend() { Name = "皓月园", ExploreId = 29 },
            new Recommend() { Name = "日光岩寺", ExploreId = 20 },
            new Recommend() { Name = "春草堂", ExploreId = 32 },
            new Recommend() { Name = "钢琴博物馆", ExploreId = 36 }
        };

        /// <summary>
        /// Not cached: each read asks SettingService for the history again.
        /// </summary>
        public List<SearchData> SearchData
        {
            get 
            {
                return SettingService.GetSearchHistory();
            }
        }

        /// <summary>
        /// Filled by InitSearchData and read by SearchPlace. The readonly modifier fixes the
        /// reference, not the contents.
        /// </summary>
        private readonly List<SearchData> _searchList = new List<SearchData>();

        private SearchViewModel _viewModel;

        public override void Loaded()
        {
            base.Loaded();
            // The subscription is made when the controller loads, so history deletions published
            // before then are not handled here.
            this.OnEvent<DeleteHistoryEvent>()
                .Subscribe(_ => 
                {
                    SettingService.ClearSearchHistory();
                });
        }

        public override void InitializeSearch(SearchViewModel viewModel)
        {
            base.InitializeSearch(viewModel);
            // Kept for SearchPlace, which writes its results into this instance. Base runs first
            // so the view model is registered with the manager.
            _viewModel = viewModel;
        }

        public async Task InitSearchData()
        {
            var allPlace = await PlaceService.GetAllPlaces(false);
            foreach (var item in allPlace)
            {
                _searchList.Add(new SearchData()
                {
                    PlaceType = PlaceType.Place,
                    Name = item.name,
                    PlaceId = item.id,
                    Adress = item.address,
                    RecommendTime = item.open_time
                });
            }

            var publicPlaces = await PublicPlaceService.GetPublicPlaces();
            foreach (var item in publicPlaces)
            {
                // A public place whose type has no entry in PublicPlaceTypeToPlaceType is left out
                // of the search list.
                var type = (PublicPlaceType)item.type;
                if (TaldeTec.PlaceService.PublicPlaceTypeToPlaceType.ContainsKey(type))
                {
                    _searchList.Add(new SearchData()
                    {
                        PlaceType = TaldeTec.PlaceService.PublicPlaceTypeToPlaceType[type],
                        Name = item.name,
                        PlaceId = item.id,
                        Adress = item.address,
                        RecommendTime = item.open_time
                    });
                }
            }
        }
        
        public void SearchPlace(string searchName)
        {
            // Old results are cleared first, so each search replaces the previous list rather than
            // extending it.
            _viewModel.Searchs.Clear();
            // An entry matches if its name, recommended time or address contains the text; a null
            // or empty field just fails its own test. For example, text found only in the address
            // still matches. searchName must not be null, since string.Contains throws on null. An
            // empty searchName matches every entry that has at least one non-empty field.
            var list = _searchList.FindAll(p =>
            {
                if (string.IsNullOrEmpty(p.Name) || !p.Name.Contains(searchName))
                {
                    if (string.IsNullOrEmpty(p.RecommendTime) || !p.RecommendTime.Contains(searchName))
                    {
                        if (string.IsNullOrEmpty(p.Adress) || !p.Adress.Contains(searchName))
                            return false;
                    }
                }
                return true;
            });

            for (int i = 0; i < list.Count; i++)
            {
                var item = this.CreateViewModel<SearchItemViewModel>();
                item.Name = list[i].Name;
                item.PlcaeId = list[i].PlaceId;
                item.PlaceType = (int)list[i].PlaceType;
                _viewModel.Searchs.Add(item);
            }

            // Set after all items are added, signalling the view to redraw with the new results.
            _viewModel.RefreshSearchView = true;
        }
            
        public class Recommend
        {
            public string Name;
            public int ExploreId;
        }
    }
}
