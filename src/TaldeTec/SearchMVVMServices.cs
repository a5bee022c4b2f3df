/*
 * Wires and drives the serve list. ServesLoaderBase registers a view model manager and a
 * controller for both the serve GUI and serve item types, building each controller through the
 * container unless one was injected. ServeGuiController keeps the GUI view model it was
 * initialized with and rebuilds its content on initialization and on every RefreshServesGuiEvent.
 * The rebuild sets the weather text, then adds one ServeItemViewModel per serve returned by
 * ServeService, and finally publishes a RefreshServeRecommendEvent with a copy of the list.
 */
namespace TaldeTec
{
    using System;
    using System.Linq;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using UnityEngine;
    using uFrame.MVVM.ViewModels;
    using UniRx;

    public class ServesLoaderBase : SystemLoader
    {
        
        private ServeItemController _ServeItemController;
		[Inject]
		public virtual ServeItemController ServeItemController
		{
			get
			{
				// Lazy: a controller set by injection is kept; otherwise the first read builds one
				// through the container and later reads return that same instance.
				if (_ServeItemController == null)
				{
					_ServeItemController = Container.CreateInstance(typeof(ServeItemController)) as ServeItemController;
				}
				return _ServeItemController;
			}
			set
			{
				_ServeItemController = value;
			}
		}
        
        private ServeGuiController _ServeGuiController;
		[Inject]
		public virtual ServeGuiController ServeGuiController
		{
			get
			{
				if (_ServeGuiController == null)
				{
					_ServeGuiController = Container.CreateInstance(typeof(ServeGuiController)) as ServeGuiController;
				}
				return _ServeGuiController;
			}
			set
			{
				_ServeGuiController = value;
			}
		}
        
        public override void Load()
        {
            Container.RegisterViewModelManager<ServeItemViewModel>(new ViewModelManager<ServeItemViewModel>());
            Container.RegisterController<ServeItemController>(ServeItemController);
            Container.RegisterViewModelManager<ServeGuiViewModel>(new ViewModelManager<ServeGuiViewModel>());
            Container.RegisterController<ServeGuiController>(ServeGuiController);
        }

    }
    public class ServeGuiController : ServeGuiControllerBase
    {
	    
	    [Inject]
	    public ServeService ServeService { get; set; }
	

	    [Inject]
	    public WeatherService WeatherService { get; set; }

	    [Inject]
	    public AssetCacheService ImageCacheService { get; set; }
	    
        public override void Setup()
        {
            base.Setup();
            this.OnEvent<RefreshServesGuiEvent>()
                .Subscribe(RefreshViewHandle);
        }
        public override void InitializeServeGui(ServeGuiViewModel viewModel)
        {
            base.InitializeServeGui(viewModel);
            _viewModel = viewModel;
            RefreshViewHandle(null);
        }

        private ServeGuiViewModel _viewModel;

        /// <summary>
        /// Events can arrive before InitializeServeGui stores a view model; in that case the
        /// refresh does nothing.
        /// </summary>
        private async void RefreshViewHandle(RefreshServesGuiEvent evt)
        {
            if (_viewModel == null)
            {
                return;
            }

            var weather = await WeatherService.GetWeather("350203");
            if (_viewModel != null)
            {
                // Uses the first live entry, e.g. weather "Cloudy" and temperature 25 give "Cloudy
                // 25℃".
                _viewModel.weather = $"{weather.lives[0].weather} {weather.lives[0].temperature}℃";
            }

            var serves = await ServeService.GetAllServes();
            // A null serve list keeps the old items, while the weather text set above stays
            // updated.
            if (serves == null)
            {
                return;
            }

            _viewModel.ServeItem.Clear();
            foreach (var serveDto in serves)
            {
                var vm = this.CreateViewModel<ServeItemViewModel>();
                vm.Name = serveDto.Name;
                vm.Intro = serveDto.Intro;
                vm.Browse = "0";
                vm.Love = "0";
                vm.Browse = "0";
                vm.Comment = "0";
                if (!string.IsNullOrEmpty(serveDto.ServePicture))
                {
                    // Pictures load one at a time inside the loop, and each item is added only
                    // after its picture arrives, so the list fills in gradually; items with no
                    // picture URL are added without waiting.
                    vm.ServePicture = await ImageCacheService.LoadTexture2DFromServer(serveDto.ServePicture);
                }

                _viewModel.ServeItem.Add(vm);
            }

            // ToList gives listeners a snapshot, so later clears of ServeItem don't change the
            // published list.
            Publish(new RefreshServeRecommendEvent
            {
                Recommends = _viewModel.ServeItem.ToList()
            });

        }
    }
    public class ServeItemController : ServeItemControllerBase
    {
        public override void InitializeServeItem(ServeItemViewModel viewModel)
        {
            base.InitializeServeItem(viewModel);
        }
    }
}
