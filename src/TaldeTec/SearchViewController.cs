/*
 * Controller bases for the serve screen. Each keeps a named, injected view model manager, builds
 * empty view models with the controller's event aggregator, creates new ones under a fresh GUID
 * identifier, adds a view model to its manager on initialization and removes it on disposal.
 * ServeGuiControllerBase also routes the GetAllServes signal through GetAllServesHandler to the
 * virtual GetAllServes, which does nothing here.
 */
namespace TaldeTec
{
    using System;
    using UnityEngine;
    using System.Collections.Generic;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;

    public class ServeGuiControllerBase : Controller
    {
        
        private IViewModelManager<ServeGuiViewModel> _ServeGuiViewModelManager;
		[Inject("ServeGui")]
		public IViewModelManager<ServeGuiViewModel> ServeGuiViewModelManager
		{
			get { return _ServeGuiViewModelManager; } 
			set { _ServeGuiViewModelManager = value; }
		}
        public IEnumerable<ServeGuiViewModel> ServeGuiViewModels
        {
			get { return ServeGuiViewModelManager.ViewModels; }
		}
		
		public override void Setup()
		{
		    base.Setup();
		}

		/// <summary>
		/// Initialize hands the view model to the typed initializer; a model of another type
		/// reaches it as null.
		/// </summary>
		public override void Initialize(ViewModel viewModel)
		{
			base.Initialize(viewModel);
			InitializeServeGui(viewModel as ServeGuiViewModel);
		}
		
		

	    public virtual ServeGuiViewModel CreateServeGui()
	    {
	        // Each call uses a new GUID string as the identifier, so created GUI models get
	        // distinct identifiers.
	        return Create(Guid.NewGuid().ToString()) as ServeGuiViewModel;
	    }

        public override ViewModel CreateEmpty()
        {
            return new ServeGuiViewModel(EventAggregator);
        }
        
	    public virtual void InitializeServeGui(ServeGuiViewModel viewModel)
	    {
		    // Setting the signal's Action here is what makes GetAllServes commands reach
		    // GetAllServesHandler; ServeGuiController calls this base method before its first
		    // refresh.
		    viewModel.GetAllServes.Action = GetAllServesHandler;
		    ServeGuiViewModelManager.Add(viewModel);
	    }
	    public override void DisposingViewModel(ViewModel viewModel)
	    {
	   	    base.DisposingViewModel(viewModel);
			ServeGuiViewModelManager.Remove(viewModel);
	    }
	    
	    
    
	    
	    

	    public virtual void GetAllServes(ServeGuiViewModel viewModel)
	    {
	    }
	    
	    public virtual void GetAllServesHandler(GetAllServesCommand command)
	    {         
	        // Sender comes from the command: ServeObjBase fills it, while
	        // ServeGuiViewModelBase.ExecuteGetAllServes leaves it unset, so GetAllServes then
	        // receives null.
	        GetAllServes(command.Sender as ServeGuiViewModel);
	    }

    }

    public class ServeItemControllerBase : Controller
    {
        
        private IViewModelManager<ServeItemViewModel> _ServeItemViewModelManager;
		[Inject("ServeItem")]
		public IViewModelManager<ServeItemViewModel> ServeItemViewModelManager
		{
			get { return _ServeItemViewModelManager; } 
			set { _ServeItemViewModelManager = value; }
		}
        public IEnumerable<ServeItemViewModel> ServeItemViewModels
        {
			get { return ServeItemViewModelManager.ViewModels; }
		}
		
		public override void Setup()
		{
		    base.Setup();
		}

		public override void Initialize(ViewModel viewModel)
		{
			base.Initialize(viewModel);
			InitializeServeItem(viewModel as ServeItemViewModel);
		}
		
		

	    public virtual ServeItemViewModel CreateServeItem()
	    {
	        return Create(Guid.NewGuid().ToString()) as ServeItemViewModel;
	    }

        public override ViewModel CreateEmpty()
        {
            return new ServeItemViewModel(EventAggregator);
        }
        
	    public virtual void InitializeServeItem(ServeItemViewModel viewModel)
	    {
		    ServeItemViewModelManager.Add(viewModel);
	    }
	    public override void DisposingViewModel(ViewModel viewModel)
	    {
	   	    base.DisposingViewModel(viewModel);
			ServeItemViewModelManager.Remove(viewModel);
	    }
	    
    }
}
