/*
 * Fills the figure detail view model from the figure service. InitializeFigureDetailGui stores the
 * view model. RefreshFigureDetail passes its id to RefreshFigureDetailAsync, which writes to that
 * stored model rather than the one it is given, so initialization must run first. The refresh
 * awaits the figure info, copies its fields, and then awaits the explore name from the route
 * service.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using UniRx;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine.EventSystems;
using uFrame.MVVM.ViewModels;
using System.Threading.Tasks;

namespace TaldeTec
{
    public class FigureDetailGuiController : FigureDetailGuiControllerBase
    {
        //figure type对应的文字map
        private Dictionary<FigureType, string> _figureStrMap = new Dictionary<FigureType, string>
        {
            {FigureType.Building, "建筑特征"},
            {FigureType.Object, "故事"},
            {FigureType.Music, "故事"},
            {FigureType.Person, "故事"}
        };
        //viewModel
        private FigureDetailGuiViewModel _viewModel;

        [uFrame.IOC.Inject]
        public FigureService FigureService { get; set; }

        [uFrame.IOC.Inject]
        public RouteService RouteService { get; set; }

        public override void InitializeFigureDetailGui(FigureDetailGuiViewModel viewModel)
        {
            base.InitializeFigureDetailGui(viewModel);
            // Kept because RefreshFigureDetailAsync writes to this instance and ignores any view
            // model passed to a later refresh.
            _viewModel = viewModel;
        }

        /// <summary>
        /// Callers cannot await this override; code that needs to wait for the refresh should await
        /// RefreshFigureDetailAsync instead.
        /// </summary>
        public override async void RefreshFigureDetail(FigureDetailGuiViewModel viewModel, int arg)
        {
            await RefreshFigureDetailAsync(arg);
        }

        public async Task RefreshFigureDetailAsync(int figureId)
        {
            base.RefreshFigureDetail(_viewModel, figureId);
            var result = await FigureService.GetFigureInfo(figureId);
            // A null result leaves every field as it was.
            if (result != null)
            {
                _viewModel.ExploreId = result.explore_id;
                _viewModel.FigureId = figureId;
                _viewModel.IsObtain = result.is_obtain;
                _viewModel.Name = result.name;
                _viewModel.Audio = result.audio;
                _viewModel.InfoName = result.name;
                _viewModel.NullName = result.name;

                _viewModel.Brief = result.brief;
                _viewModel.NullBrief = result.brief;
                _viewModel.Introduce = result.intro;
                _viewModel.FigureType = (int)result.figure_type;
                _viewModel.FigurePictures = result.circle_icon;
                _viewModel.Images = result.detail_images;
                _viewModel.IntroOrigin = result.intro_origin;
                _viewModel.ShareImage = result.share_image;

                // For example, FigureType.Building gives "建筑特征", and Music gives "故事".
                _viewModel.FigureLabel = _figureStrMap[result.figure_type];
                // Every other field is already set before this second await finishes.
                _viewModel.ExploreName = await RouteService.GetExploreName(result.explore_id);
            }
        }
    }
}
