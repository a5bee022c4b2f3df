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
    /// The base class for the SetMealShowController controller.  This class will be 
    /// regenerated if any changes are made here will be lost, so put all of your custom logic in to the 
    /// SetMealShowController class.
    /// </summary>
    public class SetMealShowControllerBase : uFrame.MVVM.Controller
    {
        
        /// <summary>
        /// Backing field for the injected manager. It is null until the container sets it.
        /// </summary>
        private uFrame.MVVM.ViewModels.IViewModelManager<SetMealShowViewModel> _SetMealShowViewModelManager;
        
        /// <summary>
        /// Resolved by the name "SetMealShow", so the registration must use this key. Until
        /// injection, the enumeration, Add and Remove below throw a NullReferenceException.
        /// </summary>
        [uFrame.IOC.InjectAttribute(@"SetMealShow")]
        public uFrame.MVVM.ViewModels.IViewModelManager<SetMealShowViewModel> SetMealShowViewModelManager
        {
            get
            {
                return this._SetMealShowViewModelManager;
            }
            set
            {
                this._SetMealShowViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Gets a IEnumerable of the SetMealShowViewModels created or registered 
        /// through uFrame in the project.
        /// </summary>
        public System.Collections.Generic.IEnumerable<SetMealShowViewModel> SetMealShowViewModels
        {
            get
            {
                // Returns the manager's live collection, so later additions and removals are
                // reflected.
                return this.SetMealShowViewModelManager.ViewModels;
            }
        }
        
        /// <summary>
        /// Construct a new instance of the SetMealShowController class.  This method is called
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
            // The cast throws an InvalidCastException if a view model of another type reaches this
            // controller.
            this.InitializeSetMealShow(((SetMealShowViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Creates a SetMealShow view model.
        /// </summary>
        /// <returns>
        /// </returns>
        public virtual SetMealShowViewModel CreateSetMealShow()
        {
            // A new Guid string per call keeps identifiers unique across created view models.
            return ((SetMealShowViewModel)(this.Create(Guid.NewGuid().ToString())));
        }
        
        /// <summary>
        /// Creates a view model of type SetMealShow not intended to be used directly.
        /// </summary>
        /// <returns>
        /// ViewModel instance.
        /// </returns>
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new SetMealShowViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// A method that was code genned that will initialize the SetMealShowViewModel when its 
        /// created.
        /// </summary>
        /// <param name="viewModel">The SetMealShowViewModel instance that was created.</param>
        public virtual void InitializeSetMealShow(SetMealShowViewModel viewModel)
        {
            // The refresh action is bound before the view model is added to the manager, so any
            // registered instance already routes the command here.
            viewModel.RefreshSetMealShow.Action = this.RefreshSetMealShowHandler;
            this.SetMealShowViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// A method that will remove the view model from the SetMealShowViewModelManager
        /// </summary>
        /// <param name="viewModel">The SetMealShowViewModel instance that will be removed.</param>
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            // Base disposal comes first, and removal from the manager follows.
            base.DisposingViewModel(viewModel);
            ((uFrame.MVVM.ViewModels.IViewModelManager)(this.SetMealShowViewModelManager)).Remove(viewModel);
        }
        
        /// <summary>
        /// Called by the ExeCommand when the RefreshSetMealShow executes.q
        /// </summary>
        public virtual void RefreshSetMealShowHandler(RefreshSetMealShowCommand command)
        {
            // When the sender is not a SetMealShowViewModel, the "as" cast passes null, which
            // overrides must tolerate. The int Argument is forwarded unchanged.
            this.RefreshSetMealShow(command.Sender as SetMealShowViewModel, command.Argument);
        }
        
        /// <summary>
        /// Called by the RefreshSetMealShow after the Controller has handled it
        /// </summary>
        /// <param name="viewModel"></param>
        public virtual void RefreshSetMealShow(SetMealShowViewModel viewModel, int arg)
        {
        }
    }
}
