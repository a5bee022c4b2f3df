/*
 * Manages PlaceThemeItemViewModel lifetimes: Initialize casts the view model, wires its ClickPlace
 * command to ClickPlaceHandler and adds it to the injected manager, and DisposingViewModel removes
 * it again. ClickPlaceHandler recovers the view model from the command's Sender and forwards it to
 * the overridable ClickPlace. The manager must have been injected before Initialize,
 * DisposingViewModel or PlaceThemeItemViewModels are used, as each reads it directly.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.IOC;

namespace TaldeTec
{
    public class PlaceThemeItemControllerBase : Controller
	{
        		
		private IViewModelManager<PlaceThemeItemViewModel> _PlaceThemeItemViewModelManager; 
		
		[Inject("PlaceThemeItem")]
		public IViewModelManager<PlaceThemeItemViewModel> PlaceThemeItemViewModelManager
		{
			get { return _PlaceThemeItemViewModelManager; }
			set { _PlaceThemeItemViewModelManager = value; }
		}
		
		public IEnumerable<PlaceThemeItemViewModel> PlaceThemeItemViewModels
		{
			// Lists whatever the manager currently holds: view models added in
			// InitializePlaceThemeItem and not yet removed on disposal.
			get { return PlaceThemeItemViewModelManager.ViewModels; }
		}

        public override void Setup()
        {
			base.Setup();            
        }
        
        public override void Initialize(ViewModel viewModel)
        {
			base.Initialize(viewModel);
			// The cast throws if a view model of another type is passed in.
			InitializePlaceThemeItem((PlaceThemeItemViewModel)viewModel);            
        }
        
        public virtual PlaceThemeItemViewModel CreatePlaceThemeItem()
        {
            // Passes a new Guid string as the identifier, so each call asks for a distinct view
            // model.
            return (PlaceThemeItemViewModel)Create(Guid.NewGuid().ToString());            
        }
        
        public override ViewModel CreateEmpty()
        {
            // The view model is built with this controller's EventAggregator.
            return new PlaceThemeItemViewModel(this.EventAggregator);
        }
        
        public virtual void InitializePlaceThemeItem(PlaceThemeItemViewModel viewModel)
        {
            // After this, a ClickPlace command sent from the view ends up in ClickPlaceHandler.
            viewModel.ClickPlace.Action = this.ClickPlaceHandler;
            PlaceThemeItemViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            PlaceThemeItemViewModelManager.Remove(viewModel);            
        }
        
        public virtual void ClickPlace(PlaceThemeItemViewModel viewModel)
        {
        }
        
        public virtual void ClickPlaceHandler(ClickPlaceCommand command)
        {
			// Because of the as cast, a Sender that is not a PlaceThemeItemViewModel reaches
			// ClickPlace as null.
			ClickPlace((command.Sender as PlaceThemeItemViewModel));
        }
    }
}
