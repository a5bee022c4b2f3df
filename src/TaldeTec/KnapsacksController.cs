/*
 * Loads the user's figures from FigureService, groups them into backpack tabs by figure type, and
 * shows one tab at a time through the knapsacks view model. GetKnapsacksAsync rebuilds the per-tab
 * lists and obtained counts, writes the summary strings, then calls ChangeFigures to show the
 * requested tab. The first time a tab is shown, ChangeFigures creates its item view models; after
 * that it rewrites the cached ones. _knapsackTop records the tab on screen so repeat requests are
 * skipped. FigureCheck reports a figure as viewed to the service and redraws the current tab by
 * clearing _knapsackTop first.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DG.Tweening;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.Views;

namespace TaldeTec 
{
    public class KnapsacksController : KnapsacksControllerBase
    {
        /// <summary>
        /// Figures per tab, sorted with obtained figures first; All holds every figure and each
        /// other key holds only its own type.
        /// </summary>
        private readonly Dictionary<KnapsackTop, List<FigureResultDto>> _figureMap;
        /// <summary>
        /// Obtained count per type tab; there is no All entry, because the total is counted
        /// separately.
        /// </summary>
        private readonly Dictionary<KnapsackTop, int> _figureObtainMap;
        /// <summary>
        /// Item view models per tab, kept across calls so the view's bound collections are reused.
        /// </summary>
        private readonly Dictionary<KnapsackTop, ModelCollection<FigureItemViewModel>> _figureVmMap;
        private KnapsackTop _knapsackTop; // 当前选中的背包类型
        private bool _isRefreshing; // 是否正在刷新
        
        /// <summary>
        /// Maps each figure type to its tab; a figure type missing here makes GetKnapsacksAsync
        /// throw.
        /// </summary>
        private readonly Dictionary<FigureType, KnapsackTop> _knapsakTopMap;

        private KnapsacksViewModel _knapsacksViewModel;

        /// <summary>
        /// Format for the obtained/total labels: 3 obtained out of 10 gives "(3/10)".
        /// </summary>
        private const string SumStr = "({0}/{1})";

        [Inject]
        public FigureService FigureService { get; set; }

        public KnapsacksController()
        {
            _figureMap = new Dictionary<KnapsackTop, List<FigureResultDto>>();
            _figureObtainMap = new Dictionary<KnapsackTop, int>();
            _figureVmMap = new Dictionary<KnapsackTop, ModelCollection<FigureItemViewModel>>();
            _knapsakTopMap = new Dictionary<FigureType, KnapsackTop>
            {
                { FigureType.Person, KnapsackTop.Person },
                { FigureType.Building, KnapsackTop.Building },
                { FigureType.Object, KnapsackTop.Object }
            };
        }

        public override void InitializeKnapsacks(KnapsacksViewModel viewModel)
        {
            
            base.InitializeKnapsacks(viewModel);
            // Stored because the other methods all write their results to it.
            _knapsacksViewModel = viewModel;
        }

        public async Task GetKnapsacksAsync(int type)
        {
            // Clearing the current tab makes the ChangeFigures call at the end redraw even when
            // the same tab is requested again.
            _knapsackTop = KnapsackTop.None;
            List<FigureResultDto> figures = await FigureService.GetFigures(true);
            // Obtained figures sort before unobtained ones, and each tab list built below keeps
            // that order.
            figures.Sort(ExcuteSort);
            int obtainCount = 0;
            _figureMap.Clear();
            _figureObtainMap.Clear();
            
            if (!_figureMap.ContainsKey(KnapsackTop.All))
            {
                // All gets its own copy of the sorted list; the maps were just cleared, so this
                // key is always added here.
                _figureMap.Add(KnapsackTop.All, figures.ToList());
            }

            for (int i = 0; i < figures.Count; i++)
            {
                KnapsackTop knapTop = _knapsakTopMap[figures[i].figure_type];
                if (!_figureMap.ContainsKey(knapTop))
                {
                    _figureMap.Add(knapTop, new List<FigureResultDto>());
                    _figureObtainMap.Add(knapTop, 0);
                }
                if (figures[i].is_obtain)
                {
                    obtainCount++;
                    _figureObtainMap[knapTop] ++;
                }
                _figureMap[knapTop].Add(figures[i]);
            }
 
            _knapsacksViewModel.AllSum = string.Format(SumStr, obtainCount, figures.Count);
            // These lookups need at least one figure of each of Person, Building and Object,
            // because their keys are only added inside the loop above.
            _knapsacksViewModel.PersonSum = string.Format(SumStr, _figureObtainMap[KnapsackTop.Person],
                _figureMap[KnapsackTop.Person].Count);
            _knapsacksViewModel.BuildSum = string.Format(SumStr, _figureObtainMap[KnapsackTop.Building],
                _figureMap[KnapsackTop.Building].Count);
            _knapsacksViewModel.ObjectSum = string.Format(SumStr, _figureObtainMap[KnapsackTop.Object],
                _figureMap[KnapsackTop.Object].Count);
            ChangeFigures(type);
        }

        public void ChangeFigures(int arg)
        {
            KnapsackTop knapsackTop = (KnapsackTop) arg;
            // A repeat request for the tab already on screen, or a call during a refresh, returns
            // without changing anything.
            if (knapsackTop == _knapsackTop || _isRefreshing) return;
            _isRefreshing = true;
            List<FigureResultDto> figures = _figureMap[knapsackTop];
            // On later visits the cached item view models are rewritten by position from the
            // current figure list instead of being recreated.
            if (_figureVmMap.ContainsKey(knapsackTop))
            {
                for (int i = 0; i < figures.Count; i++)
                {
                    _figureVmMap[knapsackTop][i].Name = figures[i].name;
                    _figureVmMap[knapsackTop][i].FigureId = figures[i].id;
                    _figureVmMap[knapsackTop][i].ExploreId = figures[i].explore_id;
                    _figureVmMap[knapsackTop][i].IsCheck = figures[i].is_check;
                    _figureVmMap[knapsackTop][i].IsObtain = figures[i].is_obtain;
                    _figureVmMap[knapsackTop][i].ExploreId = figures[i].explore_id;
                    _figureVmMap[knapsackTop][i].BackIcon = figures[i].back_picture;
                }
            }
            else
            {
                _figureVmMap.Add(knapsackTop, new ModelCollection<FigureItemViewModel>());
                for (int i = 0; i < figures.Count; i++)
                {
                    FigureItemViewModel figureItemVm = this.CreateViewModel<FigureItemViewModel>();
                    figureItemVm.Name = figures[i].name;
                    figureItemVm.FigureId = figures[i].id;
                    figureItemVm.ExploreId = figures[i].explore_id;
                    figureItemVm.IsCheck = figures[i].is_check;
                    figureItemVm.IsObtain = figures[i].is_obtain;
                    figureItemVm.BackIcon = figures[i].back_picture;
                    _figureVmMap[knapsackTop].Add(figureItemVm);
                }
            }

            // _knapsackTop is set only after the collection is in place; IsRefresh tells the view
            // to redraw.
            _knapsacksViewModel.FigureItems = _figureVmMap[knapsackTop];
            _isRefreshing = false;
            _knapsackTop = knapsackTop;
            _knapsacksViewModel.IsRefresh = true;

        }

        public override async void FigureCheck(KnapsacksViewModel viewModel, int figureId)
        {
            base.FigureCheck(viewModel, figureId);
            // Local state changes only after the service confirms the check.
            if (await FigureService.SetFigureCheck(figureId))
            {
                FigureService.SetLocalFigureCheck(figureId); // 设置本地的图鉴标记为true
                // 如果设置为已查阅状态成功， 找到当前的种类，直接修改figureMap里的数据
                KnapsackTop top = _knapsackTop;
                // Clearing the current tab makes the ChangeFigures call below redraw this same tab
                // instead of returning early.
                _knapsackTop = KnapsackTop.None;
                // Only the list of the tab on screen is searched and updated.
                for (int i = 0; i < _figureMap[top].Count; i++)
                {
                    if (_figureMap[top][i].id == figureId)
                    {
                        _figureMap[top][i].is_check = true;
                    }
                }
                ChangeFigures((int) top);
            }
        }

        /// <summary>
        /// Sorts descending by is_obtain: true compares greater than false, and with d2 first an
        /// obtained figure is placed ahead of an unobtained one.
        /// </summary>
        private int ExcuteSort(FigureResultDto d1, FigureResultDto d2)
        {
            return d2.is_obtain.CompareTo(d1.is_obtain);
        }
    }
}
