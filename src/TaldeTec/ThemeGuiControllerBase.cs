/*
 * Manages ThemeGuiViewModel lifetimes: Initialize casts the view model, points its Refresh command
 * at RefreshHandler and adds it to the injected manager, and DisposingViewModel removes it.
 * RefreshHandler takes the view model from the command's Sender and calls the overridable Refresh,
 * which is empty here and not overridden by ThemeGuiController.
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
    public class ThemeGuiControllerBase : Controller
	{
        		
		private IViewModelManager<ThemeGuiViewModel> _ThemeGuiViewModelManager; 
		
		[Inject("ThemeGui")]
		public IViewModelManager<ThemeGuiViewModel> ThemeGuiViewModelManager
		{
			get { return _ThemeGuiViewModelManager; }
			set { _ThemeGuiViewModelManager = value; }
		}
		
		public IEnumerable<ThemeGuiViewModel> ThemeGuiViewModels
		{
			// Requires the manager to have been injected; it lists view models added and not yet
			// disposed.
			get { return ThemeGuiViewModelManager.ViewModels; }
		}

        public override void Setup()
        {
			base.Setup();            
        }
        
        public override void Initialize(ViewModel viewModel)
        {
			base.Initialize(viewModel);
			// The cast throws if the view model is of another type.
			InitializeThemeGui((ThemeGuiViewModel)viewModel);            
        }
        
        public virtual ThemeGuiViewModel CreateThemeGui()
        {
            // A new Guid string is passed as the identifier on every call.
            return (ThemeGuiViewModel)Create(Guid.NewGuid().ToString());            
        }
        
        public override ViewModel CreateEmpty()
        {
            return new ThemeGuiViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeThemeGui(ThemeGuiViewModel viewModel)
        {
            // The view components set Sender to this view model before sending Refresh, which is
            // how RefreshHandler finds it.
            viewModel.Refresh.Action = this.RefreshHandler;
            ThemeGuiViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            ThemeGuiViewModelManager.Remove(viewModel);            
        }
        
        public virtual void Refresh(ThemeGuiViewModel viewModel)
        {
        }
        
        public virtual void RefreshHandler(RefreshCommand command)
        {
			// Because of the as cast, a Sender of another type reaches Refresh as null.
			Refresh((command.Sender as ThemeGuiViewModel));
        }
    }
}
