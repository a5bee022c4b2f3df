/*
 * Shows the figures of one set meal, chosen by the view model's SetMealId, along with completion
 * progress and milestone rewards. GetFigures caches a collection of item view models per set meal
 * id. On the first call for an id it builds the collection from FigureService.GetSetMeal. On later
 * calls it shows the cached collection at once, then rewrites it from a new request. Both paths
 * call RefreshProcess to rebuild the reward list and then write progress values into the view
 * model. PathFigureCheck marks a figure as viewed in the cache once the service confirms it, and
 * Dispose clears the cache.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Threading.Tasks;
using DG.Tweening;
using Newtonsoft.Json;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.Views;
using UniRx;

namespace TaldeTec 
{
    public class PathKnapsacksController : PathKnapsacksControllerBase
    {
        private PathKnapsacksViewModel _viewModel;
        
        /// <summary>
        /// Item view models per set meal id; a key stays in the map only when its request succeeded
        /// or is still in progress.
        /// </summary>
        private readonly Dictionary<int, ModelCollection<FigureItemViewModel>> _setMealMap = 
            new Dictionary<int, ModelCollection<FigureItemViewModel>>();

        [Inject]
        public FigureService FigureService { get; set; }

        /// <summary>
        /// Raw figure list from the last non-null GetSetMeal response.
        /// </summary>
        public List<FigureResultDto> Figures;

        public override void InitializePathKnapsacks(PathKnapsacksViewModel viewModel)
        {
            base.InitializePathKnapsacks(viewModel);
            _viewModel = viewModel;
        }

        public override void Dispose()
        {
            base.Dispose();
            _setMealMap.Clear();
        }

        public async Task GetFigures()
        {
            int setMeaId = _viewModel.SetMealId;
            int completeCount = 0;
            int allCount = 0;
            if (_setMealMap.ContainsKey(setMeaId))
            {
                // The cached items are shown before the request, so the view has content while the
                // new data loads.
                _viewModel.FigureItems = _setMealMap[setMeaId];
                _viewModel.IsRefreshFigures = true;
                FigureSetmealDetailResultDto detailResult = await FigureService.GetSetMeal(CollectionType.IsLandCollection, setMeaId);
                if (detailResult != null)
                {
                    Figures = detailResult.figures;
                    // This path takes the total from figures_count, while the first-load path
                    // counts the figures list.
                    allCount = detailResult.figures_count;
                    completeCount = detailResult.figures_user_count;
                    // The cached collection holds only the non-null figures, in order, so it is
                    // walked with its own index.
                    int j = 0;
                    for (int i = 0; i < detailResult.figures.Count && j < _viewModel.FigureItems.Count; i++)
                    {
                        FigureResultDto figure = detailResult.figures[i];
                        if (figure != null)
                        {
                            _viewModel.FigureItems[j].Name = figure.name;
                            _viewModel.FigureItems[j].FigureId = figure.id;
                            _viewModel.FigureItems[j].ExploreId = figure.explore_id;
                            _viewModel.FigureItems[j].BackIcon = figure.back_picture;
                            _viewModel.FigureItems[j].IsCheck = detailResult.figures[i].is_check;
                            _viewModel.FigureItems[j].IsObtain = detailResult.figures[i].is_obtain;
                            j++;
                        }
                    }
                    // The reward list is rebuilt from each response and is not cached.
                    RefreshProcess(detailResult.package_awards, allCount);
                }
            }
            else
            {
                // The key is added before the await and removed again if the request throws or
                // returns null, so a failed load leaves no empty cache entry.
                _setMealMap.Add(setMeaId, new ModelCollection<FigureItemViewModel>());
                FigureSetmealDetailResultDto detailResult;
                try
                {
                    detailResult = await FigureService.GetSetMeal(CollectionType.IsLandCollection, setMeaId);
                }
                catch
                {
                    _setMealMap.Remove(setMeaId);
                    // Rethrows after the cleanup, so the caller sees the original exception and
                    // none of the code below runs.
                    throw;
                }
                if (detailResult != null)
                {
                    Figures = detailResult.figures;
                    completeCount = detailResult.figures_user_count;
                    allCount = detailResult.figures.Count;
                    // Null figures are skipped, so the collection can end up shorter than allCount.
                    for (int i = 0; i < allCount; i++)
                    {
                        FigureItemViewModel figureItemVm = this.CreateViewModel<FigureItemViewModel>();
                        FigureResultDto figure = detailResult.figures[i];
                        if (figure != null)
                        {
                            figureItemVm.Name = figure.name;
                            figureItemVm.FigureId = figure.id;
                            figureItemVm.IsCheck = detailResult.figures[i].is_check;
                            figureItemVm.ExploreId = figure.explore_id;
                            figureItemVm.BackIcon = figure.back_picture;
                            figureItemVm.IsObtain = detailResult.figures[i].is_obtain;

                            _setMealMap[setMeaId].Add(figureItemVm);
                        }
                    }
                    RefreshProcess(detailResult.package_awards, allCount);
                }
                else
                {
                    _setMealMap.Remove(setMeaId);
                }
                
            }
            ModelCollection<FigureItemViewModel> cachedItems;
            // Falls back to an empty collection when the load returned null and the entry was
            // removed.
            _viewModel.FigureItems = _setMealMap.TryGetValue(setMeaId, out cachedItems) ? cachedItems : new ModelCollection<FigureItemViewModel>();
            _viewModel.IsRefreshFigures = true;
            // With 3 of 12 complete this gives 0.25 and "3/12". After a null response both counts
            // are 0, and the float division gives NaN instead of throwing.
            _viewModel.ProcessValue = completeCount / (float)allCount;
            _viewModel.Process = string.Format("{0}/{1}", completeCount, allCount);
        }

        public void RefreshProcess(List<PackageAward> process, int allNum)
        {
            // Rewards from earlier calls are cleared first, so a null list leaves the view with
            // none.
            _viewModel.ProcessRewards.Clear();
            if (process != null)
            {
                int lenth = process.Count;
                for (int i = 0; i < lenth; i++)
                {
                    SetmealProcessRewardViewModel rewardVm = this.CreateViewModel<SetmealProcessRewardViewModel>();
                    rewardVm.SetmealId = _viewModel.SetMealId;
                    rewardVm.IsGot = process[i].receive_type == ReceiveType.IsGot;
                    // Only the first award of each milestone is shown, so each milestone needs at
                    // least one award.
                    rewardVm.ItemId = process[i].awards[0].id;
                    rewardVm.Icon = process[i].awards[0].image;
                    rewardVm.ItemNum = process[i].awards[0].num;
                    rewardVm.ProcessId = process[i].package_award_id;
                    rewardVm.ProcessNum = process[i].condition_value;
                    rewardVm.CanReceive = process[i].receive_type == ReceiveType.CanGet;
                    // Position of the milestone along the progress bar: a condition of 6 with 12
                    // figures gives 0.5.
                    rewardVm.Process = process[i].condition_value / (float) allNum;
                    _viewModel.ProcessRewards.Add(rewardVm);
                }
            }
            _viewModel.IsProcessRefresh = true;
        }

        public override async void PathFigureCheck(PathKnapsacksViewModel viewModel, int figureId)
        {
            base.PathFigureCheck(viewModel, figureId);
            if (await FigureService.SetFigureCheck(figureId))
            {
                int setMealId = _viewModel.SetMealId;
                // Searches only the cached collection for the current SetMealId, which must
                // already be in the cache; the first match is updated and the loop stops.
                for (int i = 0; i < _setMealMap[setMealId].Count; i++)
                {
                    if (_setMealMap[setMealId][i].FigureId == figureId)
                    {
                        _setMealMap[setMealId][i].IsCheck = true;
                        _viewModel.IsRefreshFigures = true; 
                        break;
                    }
                }
            }
        }
    }
}
