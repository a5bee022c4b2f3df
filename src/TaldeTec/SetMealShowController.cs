/*
 * Builds the figure markers shown for a set meal and caches one collection per set meal id until
 * the next initialization. The first call for an id creates one item per figure with its icon,
 * obtained flag and position. Later calls only refresh the obtained flags by position, so the
 * figures list must keep its order and have no more entries than on the first call.
 */
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

namespace TaldeTec 
{
    public class SetMealShowController : SetMealShowControllerBase
    {
        private readonly Dictionary<int, ModelCollection<SetMealShowFigureItemViewModel>> _setMealMap =
            new Dictionary<int, ModelCollection<SetMealShowFigureItemViewModel>>();
        
        [Inject]
        public FigureService FigureService { get; set; }

        public override void InitializeSetMealShow(SetMealShowViewModel viewModel)
        {
            base.InitializeSetMealShow(viewModel);
            // Each new view model starts with an empty cache.
            _setMealMap.Clear();
        }

        public void RefreshSetMealShowAsync(SetMealShowViewModel viewModel, int setMeaId, List<FigureResultDto> figures)
        {
            if (_setMealMap.ContainsKey(setMeaId))
            {
                for (int i = 0; i < figures.Count; i++)
                {
                    _setMealMap[setMeaId][i].IsObtain = figures[i].is_obtain;
                }
            }
            else
            {
                _setMealMap.Add(setMeaId, new ModelCollection<SetMealShowFigureItemViewModel>());
                for (int i = 0; i < figures.Count; i++)
                {
                    SetMealShowFigureItemViewModel setMealItem = this.CreateViewModel<SetMealShowFigureItemViewModel>();

                    FigureResultDto figureItem = figures[i];

                    setMealItem.FigureId = figureItem.id;
                    setMealItem.ExploreId = figureItem.explore_id;
                    setMealItem.IconName = figureItem.icon_for_set_meal;
                    setMealItem.IsObtain = figures[i].is_obtain;
                    // pos_in_unity is read as integers "x,y" with y negated, so "120,45" gives
                    // (120, -45); an empty value keeps the default position.
                    if (!string.IsNullOrEmpty(figureItem.pos_in_unity))
                    {
                        string[] posStr = figureItem.pos_in_unity.Split(',');
                        setMealItem.Pos = new Vector2(int.Parse(posStr[0]), -int.Parse(posStr[1]));
                    }
                    _setMealMap[setMeaId].Add(setMealItem);
                }
            }
            // The cached collection is assigned in both cases, and IsRefreshView tells the view to
            // redraw.
            viewModel.SetMealShowFigureItems = _setMealMap[setMeaId];
            viewModel.IsRefreshView = true;
        }
    }
}
