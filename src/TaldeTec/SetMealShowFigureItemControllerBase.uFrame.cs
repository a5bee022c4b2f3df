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
    /// The base class for the SetMealShowFigureItemController controller.  This class will be 
    /// regenerated if any changes are made here will be lost, so put all of your custom logic in to the 
    /// SetMealShowFigureItemController class.
    /// </summary>
    public class SetMealShowFigureItemControllerBase : uFrame.MVVM.Controller
    {
        
        /// <summary>
        /// Backing field for the injected manager. It remains null until the container sets it.
        /// </summary>
        private uFrame.MVVM.ViewModels.IViewModelManager<SetMealShowFigureItemViewModel> _SetMealShowFigureItemViewModelManager;
        
        /// <summary>
        /// Resolved by the name "SetMealShowFigureItem", which must match the registration. Before
        /// injection, the enumeration, Add and Remove below throw a NullReferenceException.
        /// </summary>
        [uFrame.IOC.InjectAttribute(@"SetMealShowFigureItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<SetMealShowFigureItemViewModel> SetMealShowFigureItemViewModelManager
        {
            get
            {
                return this._SetMealShowFigureItemViewModelManager;
            }
            set
            {
                this._SetMealShowFigureItemViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Gets a IEnumerable of the SetMealShowFigureItemViewModels created or registered 
        /// through uFrame in the project.
        /// </summary>
        public System.Collections.Generic.IEnumerable<SetMealShowFigureItemViewModel> SetMealShowFigureItemViewModels
        {
            get
            {
                // Gives the manager's own collection, not a snapshot.
                return this.SetMealShowFigureItemViewModelManager.ViewModels;
            }
        }
        
        /// <summary>
        /// Construct a new instance of the SetMealShowFigureItemController class.  This method is called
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
            // The cast throws an InvalidCastException for any view model that is not a
            // SetMealShowFigureItemViewModel.
            this.InitializeSetMealShowFigureItem(((SetMealShowFigureItemViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Creates a SetMealShowFigureItem view model.
        /// </summary>
        /// <returns>
        /// </returns>
        public virtual SetMealShowFigureItemViewModel CreateSetMealShowFigureItem()
        {
            // A fresh Guid string per call means no two created view models share an identifier.
            return ((SetMealShowFigureItemViewModel)(this.Create(Guid.NewGuid().ToString())));
        }
        
        /// <summary>
        /// Creates a view model of type SetMealShowFigureItem not intended to be used directly.
        /// </summary>
        /// <returns>
        /// ViewModel instance.
        /// </returns>
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new SetMealShowFigureItemViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// A method that was code genned that will initialize the SetMealShowFigureItemViewModel when its 
        /// created.
        /// </summary>
        /// <param name="viewModel">The SetMealShowFigureItemViewModel instance that was created.</param>
        public virtual void InitializeSetMealShowFigureItem(SetMealShowFigureItemViewModel viewModel)
        {
            // Registration only, because this view model has no commands to bind.
            this.SetMealShowFigureItemViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// A method that will remove the view model from the SetMealShowFigureItemViewModelManager
        /// </summary>
        /// <param name="viewModel">The SetMealShowFigureItemViewModel instance that will be removed.</param>
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            // Base disposal runs before the view model is dropped from the manager.
            base.DisposingViewModel(viewModel);
            ((uFrame.MVVM.ViewModels.IViewModelManager)(this.SetMealShowFigureItemViewModelManager)).Remove(viewModel);
        }
    }
}
