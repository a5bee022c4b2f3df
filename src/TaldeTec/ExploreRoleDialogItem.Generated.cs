using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UniRx;
namespace TaldeTec
{
    /// <summary>
    /// Controller base for ExploreRoleDialogItem view models: it keeps the injected manager in step
    /// as view models are created and disposed.
    /// </summary>
    public class ExploreRoleDialogItemControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager<ExploreRoleDialogItemViewModel> _ExploreRoleDialogItemViewModelManager;

        /// <summary>
        /// Gets or sets the IViewModelManager.  The IViewModelManager is updated by the Controller whenever a
        /// ViewModel is created or disposed.
        /// </summary>
        [Inject("ExploreRoleDialogItem")]
        public IViewModelManager<ExploreRoleDialogItemViewModel> ExploreRoleDialogItemViewModelManager
        {
            get
            {
                return _ExploreRoleDialogItemViewModelManager;
            }
            set
            {
                _ExploreRoleDialogItemViewModelManager = value;
            }
        }

        /// <summary>
        /// The view models managed by this controller.
        /// </summary>
        public IEnumerable<ExploreRoleDialogItemViewModel> ExploreRoleDialogItemViewModels
        {
            get
            {
                // Reads through the injected manager, so this throws until injection has set
                // ExploreRoleDialogItemViewModelManager.
                return ExploreRoleDialogItemViewModelManager.ViewModels;
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        /// <summary>
        /// This method is called when a view model is created.
        /// </summary>
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException if a view model of another type is passed in.
            InitializeExploreRoleDialogItem((ExploreRoleDialogItemViewModel)viewModel);
        }

        public virtual ExploreRoleDialogItemViewModel CreateExploreRoleDialogItem()
        {
            // Each call passes a new GUID string as the identifier, so every created view model
            // gets its own.
            return (ExploreRoleDialogItemViewModel)Create(System.Guid.NewGuid().ToString());
        }

        public override ViewModel CreateEmpty()
        {
            return new ExploreRoleDialogItemViewModel(EventAggregator);
        }

        /// <summary>
        /// Override this to add setup, and call the base method so the view model is still added to
        /// the manager.
        /// </summary>
        public virtual void InitializeExploreRoleDialogItem(ExploreRoleDialogItemViewModel viewModel)
        {
            // Add to the view model manager
            ExploreRoleDialogItemViewModelManager.Add(viewModel);
        }

        /// <summary>
        /// Called when a view model is disposed.  Perform any cleanup here.
        /// </summary>
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // The base cleanup runs first, then the view model leaves the manager, so
            // ExploreRoleDialogItemViewModels no longer lists it.
            ExploreRoleDialogItemViewModelManager.Remove(viewModel);
        }
    }
}
