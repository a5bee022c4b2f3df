/*
 * Shows the scenic spots of the current city in a paged table. Init wires the table's cell
 * callback and two event subscriptions. OnInitDataStart loads the places once, then loads the
 * table with their count. Each place's view model sits both in places, which cells index by row,
 * and in placeDic, which the event handlers use to find a place by id. Events for a like toggle or
 * a new comment edit that view model and reload the table.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DG.Tweening;
using uFrame.Kernel;
using FensaBex.Common;
using FensaBex.UFrameComponent;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;
using System;
namespace TaldeTec
{
    public class ScenicSpotAllPlaceGui : BaseGui
    {
        private GuiHeader _header;
        /// <summary>
        /// Appended to the city name to form the header title.
        /// </summary>
        private string Title = "所有景点";
        private PageTableView pageTableView;
        private TableView tableView;
        private GameObject tableViewGo;
        
        private ModelCollection<ScenicSpotPlaceViewModel> places = null;
        private Dictionary<int, ScenicSpotPlaceViewModel> placeDic = new Dictionary<int, ScenicSpotPlaceViewModel>();
        private ScenicSpotService scenicSpotService;
        public override void Init()
        {
            base.Init();
            scenicSpotService = uFrameKernel.Container.Resolve<ScenicSpotService>();
            GameObjectRef refs = GetComponent<GameObjectRef>();
            
            pageTableView = refs["TableView"].GetComponent<PageTableView>();
            tableViewGo = refs["TableView"];
            OpenUiGameobject(refs);
            InitPlacesTable();
            
            // Both handlers throw KeyNotFoundException if the event's PlaceId was not among the
            // loaded places.
            OnEvent<RefreshSinglePlaceLoveEvent>().Subscribe(e =>
            {
                ResetPlaceLove(e);
                SetAllPlace(e.RestPos);
            }).DisposeWith(this);
            OnEvent<AddCommentNumInAllPlaceListEvent>().Subscribe((e) =>
            {
                ResetCommentNum(e);
                SetAllPlace(e.RestPos);
            }).DisposeWith(this);
        }
        /// <summary>
        /// The header title is set again here only if the header already exists, since
        /// OpenUiGameobject creates it asynchronously and it may still be null. The table is loaded
        /// only after the places have arrived.
        /// </summary>
        public override async void OnInitDataStart()
        {
            if (_header != null)
            {
                _header.Init(this, LBSService.Instance.CityScenicsCode.name + Title, GuiHeader.BackType.Normal);
            }
            await GetPlaces();
            base.OnInitDataStart();
            SetAllPlace();
        }
        private async void OpenUiGameobject(GameObjectRef refs)
        {
            _header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            _header.Init(this,  LBSService.Instance.CityScenicsCode.name + Title, GuiHeader.BackType.Normal);
        }
        #region Places
        /// <summary>
        /// The fetch runs only while places is null. Because places is assigned before the await, a
        /// second call during the fetch returns at once with a collection still being filled.
        /// Dictionary.Add throws on a repeated PlaceId.
        /// </summary>
        private async Task GetPlaces()
        {
            if (places == null)
            {
                places = new ModelCollection<ScenicSpotPlaceViewModel>();
                var dtoList = await scenicSpotService.GetPlacesByCount(0,100);
                if (dtoList != null)
                {
                    foreach (var item in dtoList)
                    {
                        var viewModle =
                            MVVMKernelExtensions.CreateViewModel<ScenicSpotPlaceViewModel>();
                        viewModle.PlaceId = item.id;
                        viewModle.IconName = item.ticket_cover;
                        viewModle.PlaceName = item.name;
                        viewModle.LoveCount = item.like_num;
                        viewModle.CommentCount = item.comment_num;
                        viewModle.IsLove = item.is_love;
                        viewModle.Lables = item.labels;
                        placeDic.Add(viewModle.PlaceId, viewModle);
                        places.Add(viewModle);
                    }
                }
            }
        }
        private void SetAllPlace(bool resetPos = true)
        {
            pageTableView.ResetData();
            pageTableView.Load(places.Count);
        }

        /// <summary>
        /// Flips IsLove and moves LoveCount one step with it, never below zero: liked with 5
        /// becomes unliked with 4, and unliked with 0 becomes liked with 1.
        /// </summary>
        private void ResetPlaceLove(RefreshSinglePlaceLoveEvent e)
        {
            ScenicSpotPlaceViewModel viewModel = placeDic[e.PlaceId];
            var isLove = viewModel.IsLove;
            isLove = !isLove;
            var loveCount = viewModel.LoveCount;
            loveCount += isLove ? 1 : -1;
            loveCount = loveCount < 0 ? 0 : loveCount;
            viewModel.IsLove = isLove;
            viewModel.LoveCount = loveCount;
        }

        private void ResetCommentNum(AddCommentNumInAllPlaceListEvent e)
        {
            ScenicSpotPlaceViewModel viewModel = placeDic[e.PlaceId];
            viewModel.CommentCount += 1;
        }
        /// <summary>
        /// Each visible row i is bound to places[i]. A like in a cell is republished as
        /// RefreshSelfGuideTourPlacesEvent with the place id, and the table's callback, if given,
        /// is invoked once the cell has its view model.
        /// </summary>
        private void InitPlacesTable()
        {
            pageTableView.MaxLoadDataNum = 10;
            pageTableView.WaterfallTableView.SetCellCallback = async (cell, i, callback) =>
            {
                ScenicSpotPlaceItemView item = (ScenicSpotPlaceItemView) cell;
                if (places == null)
                {
                    await GetPlaces();
                }
                item.SetViewModle(places[i], true);
                item.SetLikeCallback = (placeId) =>
                {
                    Publish(new RefreshSelfGuideTourPlacesEvent()
                    {
                        PlaceId = placeId
                    });
                };
                if (callback != null)
                    callback();
            };
        }
        #endregion
    }
}
