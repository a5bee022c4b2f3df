/*
 * Creates ExploreFigureItem view models and keeps the injected "ExploreFigureItem" manager in step
 * with their lifetime. CreateExploreFigureItem asks the framework's Create for a model under a
 * fresh GUID identifier, and CreateEmpty builds the instance on the controller's EventAggregator.
 * Initialize casts the model and passes it to InitializeExploreFigureItem, which adds it to the
 * manager; DisposingViewModel removes it again. Every member that touches the manager dereferences
 * it, so injection must happen before any of them run.
 */
using System;
using System.Collections.Generic;
using Debug = UnityEngine.Debug;
using UnityEngine;
using UnityEngine.UI;
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.Json;
using uFrame.MVVM;

namespace TaldeTec
{
    public class ExploreFigureItemControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.ExploreFigureItemViewModel> _ExploreFigureItemViewModelManager;
        
        /// <summary>
        /// Resolved by the IOC container under the name "ExploreFigureItem", so the registration
        /// must use that name.
        /// </summary>
        [uFrame.IOC.InjectAttribute("ExploreFigureItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.ExploreFigureItemViewModel> ExploreFigureItemViewModelManager
        {
            get
            {
                return _ExploreFigureItemViewModelManager;
            }
            set
            {
                _ExploreFigureItemViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<TaldeTec.ExploreFigureItemViewModel> ExploreFigureItemViewModels
        {
            get
            {
                return ExploreFigureItemViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException if another view model type reaches this
            // controller.
            InitializeExploreFigureItem(((TaldeTec.ExploreFigureItemViewModel)(viewModel)));
        }
        
        public virtual TaldeTec.ExploreFigureItemViewModel CreateExploreFigureItem()
        {
            return ((TaldeTec.ExploreFigureItemViewModel)(Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new TaldeTec.ExploreFigureItemViewModel(EventAggregator);
        }
        
        /// <summary>
        /// Overrides must call this base, or the model never appears in
        /// ExploreFigureItemViewModels.
        /// </summary>
        public virtual void InitializeExploreFigureItem(TaldeTec.ExploreFigureItemViewModel viewModel)
        {
            ExploreFigureItemViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            ExploreFigureItemViewModelManager.Remove(viewModel);
        }
    }
}
