using System;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using TaldeTec;
using uFrame.Attributes;
using uFrame.MVVM.Bindings;
using UniRx;


namespace TaldeTec
{
    public class WeatherControllerBase : Controller
    {
        public WeatherControllerBase()
        {
        }
        
        private IViewModelManager<WeatherViewModel> _WeatherViewModelManager;

		[Inject("Weather")]
		public IViewModelManager<WeatherViewModel> WeatherViewModelManager
		{
			get { return _WeatherViewModelManager; }
			set { _WeatherViewModelManager = value; }
		}
		
		
        public IEnumerable<WeatherViewModel> WeatherViewModels
        {
            get { return WeatherViewModelManager.ViewModels; }
        }            
        public override void Setup()
        {
			//Put any code here that needs to run when the controller is initialized....
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            //DO NOT EDIT OR REMOVE THIS LINE OR COMMENT.
            base.Initialize(viewModel);
            InitializeWeather((WeatherViewModel)viewModel);
        }
        
        public virtual WeatherViewModel CreateWeather()
        {
            return (WeatherViewModel)Create(Guid.NewGuid().ToString());
        }

        public override ViewModel CreateEmpty()
        {
            return new WeatherViewModel(this.EventAggregator);
        }
        public virtual void InitializeWeather(WeatherViewModel viewModel)
        {
            viewModel.RefreshData.Action = RefreshDataHandler;
                        WeatherViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            ((IViewModelManager)WeatherViewModelManager).Remove(viewModel);
        }
        
        public virtual void RefreshData(WeatherViewModel viewModel)
        {
        }
        
        public virtual void RefreshDataHandler(RefreshDataCommand command)
        {
            this.RefreshData(command.Sender as WeatherViewModel);
        }
    }
}
