/*
 * Tracks FigureItem view models for the controller: each view model it initializes is added to an
 * injected manager and removed from it when disposed, and the manager's contents are exposed as
 * FigureItemViewModels. New instances come from CreateFigureItem with a fresh GUID string as
 * identifier, while CreateEmpty builds a bare one on the controller's event aggregator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.MVVM.ViewModels;
namespace TaldeTec
{
    public class FigureItemControllerBase : Controller 
    {
        private IViewModelManager<FigureItemViewModel> _FigureItemViewModelManager;
    
        /// <summary>
        /// Filled by the container under the name FigureItem; the members that use the manager need
        /// it set first.
        /// </summary>
        [Inject("FigureItem")]
        public IViewModelManager<FigureItemViewModel> FigureItemViewModelManager
        {
            get
            {
                return _FigureItemViewModelManager;
            }
            set
            {
                _FigureItemViewModelManager = value;
            }
        }

        public IEnumerable<FigureItemViewModel> FigureItemViewModels
        {
            get { return FigureItemViewModelManager.ViewModels; }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
    
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws if a view model of another type is passed in.
            this.InitializeFigureItem(((FigureItemViewModel)(viewModel)));
        }
    
        public virtual FigureItemViewModel CreateFigureItem()
        {
            return ((FigureItemViewModel)(this.Create(Guid.NewGuid().ToString())));
        }
    
        public override ViewModel CreateEmpty()
        {
            return new FigureItemViewModel(this.EventAggregator);
        }
    
        public virtual void InitializeFigureItem(FigureItemViewModel viewModel)
        {
    
            FigureItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            FigureItemViewModelManager.Remove(viewModel);
        }
    }
}
