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
    /// Controller base for ExploreAR view models: it wires each view model's IdChange command to an
    /// overridable hook and keeps the injected manager in step with creation and disposal.
    /// </summary>
    public class ExploreARControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager<ExploreARViewModel> _ExploreARViewModelManager;

        /// <summary>
        /// Gets or sets the IViewModelManager.  The IViewModelManager is updated by the Controller whenever a
        /// ViewModel is created or disposed.
        /// </summary>
        [Inject("ExploreAR")]
        public IViewModelManager<ExploreARViewModel> ExploreARViewModelManager
        {
            get
            {
                return _ExploreARViewModelManager;
            }
            set
            {
                _ExploreARViewModelManager = value;
            }
        }

        /// <summary>
        /// The view models managed by this controller.
        /// </summary>
        public IEnumerable<ExploreARViewModel> ExploreARViewModels
        {
            get
            {
                // Reads through the injected manager, so this throws until injection has set
                // ExploreARViewModelManager.
                return ExploreARViewModelManager.ViewModels;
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
            InitializeExploreAR((ExploreARViewModel)viewModel);
        }

        public virtual ExploreARViewModel CreateExploreAR()
        {
            // Each call passes a new GUID string as the identifier, so two created view models
            // never share one.
            return (ExploreARViewModel)Create(System.Guid.NewGuid().ToString());
        }

        public override ViewModel CreateEmpty()
        {
            return new ExploreARViewModel(EventAggregator);
        }

        public virtual void InitializeExploreAR(ExploreARViewModel viewModel)
        {
            // The command is wired before the view model joins the manager, so anything listed
            // there can already run IdChange.
            viewModel.IdChange.Action = IdChangeHandler;
            // Add to the view model manager
            ExploreARViewModelManager.Add(viewModel);
        }

        /// <summary>
        /// Called when a view model is disposed.  Perform any cleanup here.
        /// </summary>
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            ExploreARViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Does nothing here; override it to react to an identifier change. The argument may be
        /// null.
        /// </summary>
        public virtual void IdChange(ExploreARViewModel viewModel)
        {
        }

        public virtual void IdChangeHandler(IdChangeCommand command)
        {
            // The "as" cast gives null when the sender is not an ExploreARViewModel, and that null
            // is passed on.
            IdChange(command.Sender as ExploreARViewModel);
        }
    }
}
