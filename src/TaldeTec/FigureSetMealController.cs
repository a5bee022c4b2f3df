/*
 * Loads figure set meals from FigureService and keeps, for each set meal type, a reusable
 * collection of item view models and an intro text that the view can switch between. Setup seeds
 * both maps with the Place and Story keys. InitializeFigureSetMeal stores the view model, and
 * RefreshSetMealAsync must run after both calls because it fills the maps and writes to that view
 * model. ChooseSetMealAsync then puts the cached collection and intro into the view model without
 * calling the service again. GetSetMealItemViewModel works on its own: it builds a new item for
 * the set meal that holds a given figure and touches no cached state.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.Views;

namespace TaldeTec 
{
    public class FigureSetMealController : FigureSetMealControllerBase
    {
        /// <summary>
        /// Set by InitializeFigureSetMeal and read by RefreshSetMealAsync and ChooseSetMealAsync,
        /// so those two cannot run before initialization.
        /// </summary>
        private FigureSetMealViewModel _viewModel;

        public FigureSetMealViewModel CurChooseSetmeal;
        /// <summary>
        /// One collection per type, kept across refreshes so the view stays bound to the same item
        /// view models, which are reused by position.
        /// </summary>
        private readonly Dictionary<FigureSetMealType, ModelCollection<FigureSetMealItemViewModel>> setMealMap = new Dictionary<FigureSetMealType, ModelCollection<FigureSetMealItemViewModel>>();
        /// <summary>
        /// Intro text per type; it is empty until RefreshSetMealAsync fills it.
        /// </summary>
        private readonly Dictionary<FigureSetMealType,string> setmealIntroMap = new Dictionary<FigureSetMealType, string>(); 
        [Inject]
        public FigureService FigureService { get; set; }

        public override void Setup()
        {
            base.Setup();
            // Only Place and Story are seeded, so any other type id makes the later setMealMap
            // lookups throw KeyNotFoundException.
            setMealMap.Add(FigureSetMealType.Place,
                new ModelCollection<FigureSetMealItemViewModel>());
            setMealMap.Add(FigureSetMealType.Story,
                new ModelCollection<FigureSetMealItemViewModel>());

            setmealIntroMap.Add(FigureSetMealType.Story, "");
            setmealIntroMap.Add(FigureSetMealType.Place, "");
        }

        public override void InitializeFigureSetMeal(FigureSetMealViewModel viewModel)
        {
            base.InitializeFigureSetMeal(viewModel);
            _viewModel = viewModel;
        }

        public async Task RefreshSetMealAsync(int figureId)
        {
            // A figure id of 0 skips this lookup and keeps the SetMealId already stored, which
            // then still decides the selected type below.
            if (figureId != 0)
            {
                _viewModel.SetMealId = await FigureService.GetSetMealIdByFigureId(figureId);
            }

            // The list is fetched even when figureId is 0; a null list leaves every cached
            // collection unchanged.
            List<FigureSetmealResultDto> allSetMeal = await FigureService.GetAllSetMeal();

            if (allSetMeal != null)
            {
                for (int i = 0; i < allSetMeal.Count - 1; i++) // 排除掉冒险集
                {
                    // This is written on every pass, so after the loop Intro holds the intro of
                    // the last entry processed.
                    _viewModel.Intro = allSetMeal[i].intro;
                    // The entry id is used directly as the FigureSetMealType value for both maps.
                    int type = allSetMeal[i].id;
                    setmealIntroMap[(FigureSetMealType)type] = allSetMeal[i].intro;
                    for (int j = 0; j < allSetMeal[i].figure_packages.Count; j++)
                    {
                        FigureSetMealItemViewModel setmealItemVm;

                        FigurePackage figurePackage = allSetMeal[i].figure_packages[j];
                        // Reuse the item already at this position if there is one; otherwise
                        // create one and append it, so the collection only grows.
                        if (setMealMap[(FigureSetMealType)type].Count > j)
                        {
                            setmealItemVm = setMealMap[(FigureSetMealType)type][j];
                        }
                        else
                        {
                            setmealItemVm = this.CreateViewModel<FigureSetMealItemViewModel>();
                            setMealMap[(FigureSetMealType)type].Add(setmealItemVm);
                        }
                        // A null package still takes its slot in the collection but leaves that
                        // item's fields as they were.
                        if (figurePackage != null)
                        {
                            // Records which type holds the current set meal; if no package
                            // matches, SetMealType keeps its earlier value.
                            if (_viewModel.SetMealId == figurePackage.package_id)
                            {
                                _viewModel.SetMealType = type;
                            }

                            setmealItemVm.SetMealType = type;
                            setmealItemVm.SetMealId = figurePackage.package_id;
                            setmealItemVm.Name = figurePackage.name;
                            setmealItemVm.Cover = figurePackage.cover;
                            setmealItemVm.HardLevel = figurePackage.level;
                            setmealItemVm.FigureNum = figurePackage.figures_count;
                            setmealItemVm.DetailIconName = figurePackage.backGround;
                            setmealItemVm.CompleteNum = figurePackage.figures_user_count;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取当前组合
        /// </summary>
        /// <returns></returns>
        public async Task<FigureSetMealItemViewModel> GetSetMealItemViewModel(int figureId)
        {
            // Both service calls run on every use; nothing built by RefreshSetMealAsync is reused
            // here.
            int setMealId = await FigureService.GetSetMealIdByFigureId(figureId);

            List<FigureSetmealResultDto> allSetMeal = await FigureService.GetAllSetMeal();
            if (allSetMeal != null)
            {
                for (int i = 0; i < allSetMeal.Count - 1; i++) // 排除掉冒险集
                {
                    int type = allSetMeal[i].id;
                    for (int j = 0; j < allSetMeal[i].figure_packages.Count; j++)
                    {
                        FigureSetMealItemViewModel setmealItemVm = this.CreateViewModel<FigureSetMealItemViewModel>();

                        FigurePackage figurePackage = allSetMeal[i].figure_packages[j];
                        if (figurePackage != null)
                        {
                            // Returns on the first package whose id matches; if none matches, or
                            // the list is null, the method returns null.
                            if (setMealId == figurePackage.package_id)
                            {
                                setmealItemVm.SetMealType = type;
                                setmealItemVm.SetMealId = figurePackage.package_id;
                                setmealItemVm.Name = figurePackage.name;
                                setmealItemVm.Cover = figurePackage.cover;
                                setmealItemVm.HardLevel = figurePackage.level;
                                setmealItemVm.FigureNum = figurePackage.figures_count;
                                setmealItemVm.DetailIconName = figurePackage.backGround;
                                setmealItemVm.CompleteNum = figurePackage.figures_user_count;

                                return setmealItemVm;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Needs a type that Setup seeded (Place or Story). The view model gets the cached
        /// collection object itself, so later refreshes change what the view shows.
        /// </summary>
        public void ChooseSetMealAsync(int setMealType)
        {
            _viewModel.FigureSetMealItems = setMealMap[(FigureSetMealType)setMealType];
            _viewModel.Intro = setmealIntroMap[(FigureSetMealType) setMealType];
        }
    }
}
