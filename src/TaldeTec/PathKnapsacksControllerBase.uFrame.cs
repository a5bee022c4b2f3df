using System;
using System.Linq;
using System.Collections;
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
//custom usings
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine.EventSystems;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    /// <summary>
    /// The base class for the PathKnapsacksController controller.  This class will be 
    /// regenerated if any changes are made here will be lost, so put all of your custom logic in to the 
    /// PathKnapsacksController class.
    /// </summary>
    public class PathKnapsacksControllerBase : uFrame.MVVM.Controller
    {
        
        /// <summary>
        /// Backing field for the injected manager. It stays null until the container sets it.
        /// </summary>
        private uFrame.MVVM.ViewModels.IViewModelManager<PathKnapsacksViewModel> _PathKnapsacksViewModelManager;
        
        /// <summary>
        /// Resolved by the name "PathKnapsacks", so the registration must use the same key. Until
        /// it is set, the enumeration, Add and Remove below throw a NullReferenceException.
        /// </summary>
        [uFrame.IOC.InjectAttribute(@"PathKnapsacks")]
        public uFrame.MVVM.ViewModels.IViewModelManager<PathKnapsacksViewModel> PathKnapsacksViewModelManager
        {
            get
            {
                return this._PathKnapsacksViewModelManager;
            }
            set
            {
                this._PathKnapsacksViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Gets a IEnumerable of the PathKnapsacksViewModels created or registered 
        /// through uFrame in the project.
        /// </summary>
        public System.Collections.Generic.IEnumerable<PathKnapsacksViewModel> PathKnapsacksViewModels
        {
            get
            {
                // Returns the manager's own collection rather than a snapshot, so view models
                // added or removed later show up here.
                return this.PathKnapsacksViewModelManager.ViewModels;
            }
        }
        
        /// <summary>
        /// Construct a new instance of the PathKnapsacksController class.  This method is called
        /// after constructor and after the controller registers it's commands with
        /// the EventAggregator.
        /// </summary>
        public override void Setup()
        {
            base.Setup();
        }
        
        /// <summary>
        /// Initialize the specified view model when its created
        /// </summary>
        /// <param name="viewModel">The viewModel to intialize</param>
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws an InvalidCastException if this controller is handed any other view
            // model type.
            this.InitializePathKnapsacks(((PathKnapsacksViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Creates a PathKnapsacks view model.
        /// </summary>
        /// <returns>
        /// </returns>
        public virtual PathKnapsacksViewModel CreatePathKnapsacks()
        {
            // A fresh Guid string gives every created view model its own identifier, so two calls
            // never share one.
            return ((PathKnapsacksViewModel)(this.Create(Guid.NewGuid().ToString())));
        }
        
        /// <summary>
        /// Creates a view model of type PathKnapsacks not intended to be used directly.
        /// </summary>
        /// <returns>
        /// ViewModel instance.
        /// </returns>
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new PathKnapsacksViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// A method that was code genned that will initialize the PathKnapsacksViewModel when its 
        /// created.
        /// </summary>
        /// <param name="viewModel">The PathKnapsacksViewModel instance that was created.</param>
        public virtual void InitializePathKnapsacks(PathKnapsacksViewModel viewModel)
        {
            // Both command actions are bound before the view model enters the manager. Anything
            // found through the manager therefore already routes its commands here.
            viewModel.GetFigures.Action = this.GetFiguresHandler;
            viewModel.PathFigureCheck.Action = this.PathFigureCheckHandler;
            this.PathKnapsacksViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// A method that will remove the view model from the PathKnapsacksViewModelManager
        /// </summary>
        /// <param name="viewModel">The PathKnapsacksViewModel instance that will be removed.</param>
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            // Base disposal runs first, and the view model leaves the manager afterwards.
            base.DisposingViewModel(viewModel);
            ((uFrame.MVVM.ViewModels.IViewModelManager)(this.PathKnapsacksViewModelManager)).Remove(viewModel);
        }
        
        /// <summary>
        /// Called by the GetFigures after the Controller has handled it
        /// </summary>
        /// <param name="viewModel"></param>
        public virtual void GetFigures(PathKnapsacksViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Called by the ExeCommand when the GetFigures executes.q
        /// </summary>
        public virtual void GetFiguresHandler(GetFiguresCommand command)
        {
            // The "as" cast hands null to GetFigures when the sender is not a
            // PathKnapsacksViewModel, so overrides must allow for that.
            this.GetFigures(command.Sender as PathKnapsacksViewModel);
        }
        
        /// <summary>
        /// Called by the ExeCommand when the PathFigureCheck executes.q
        /// </summary>
        public virtual void PathFigureCheckHandler(PathFigureCheckCommand command)
        {
            // Same null rule for the sender. The command's Argument is passed on unchanged as the
            // int argument.
            this.PathFigureCheck(command.Sender as PathKnapsacksViewModel, command.Argument);
        }
        
        /// <summary>
        /// Called by the PathFigureCheck after the Controller has handled it
        /// </summary>
        /// <param name="viewModel"></param>
        public virtual void PathFigureCheck(PathKnapsacksViewModel viewModel, int arg)
        {
        }
    }
}
