/*
 * Keeps a registry of BoxItemObj view models in an injected manager. Initialize casts the view
 * model and passes it to InitializeBoxItemObj, which only adds it to the manager.
 * DisposingViewModel removes it again, so the manager lists only view models that have not been
 * disposed. CreateEmpty builds a bare view model on the controller's event aggregator, and
 * CreateBoxItemObj asks Create for one under a new GUID string. Unlike the award knapsack
 * controller, this one binds no commands.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using Debug = UnityEngine.Debug;
using DateTime = System.DateTime;
using Object = UnityEngine.Object;
using TaldeTec;
using uFrame.IOC;
using uFrame.Json;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using Random = UnityEngine.Random;


namespace TaldeTec
{
    public class BoxItemObjControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<BoxItemObjViewModel> _BoxItemObjViewModelManager;
        
        /// <summary>
        /// The name "BoxItemObj" picks which registered manager the container injects.
        /// </summary>
        [uFrame.IOC.Inject("BoxItemObj")]
        public uFrame.MVVM.ViewModels.IViewModelManager<BoxItemObjViewModel> BoxItemObjViewModelManager
        {
            get
            {
                return _BoxItemObjViewModelManager;
            }
            set
            {
                _BoxItemObjViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Throws a NullReferenceException if the manager has not been injected.
        /// </summary>
        public System.Collections.Generic.IEnumerable<BoxItemObjViewModel> BoxItemObjViewModels
        {
            get
            {
                return BoxItemObjViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();

        }
        
        public override void Initialize(ViewModel viewModel)
        { 
            base.Initialize(viewModel); 
            // The direct cast throws InvalidCastException for any other view model type.
            InitializeBoxItemObj(((BoxItemObjViewModel)(viewModel)));
        }
        
        public virtual BoxItemObjViewModel CreateBoxItemObj()
        {
            return ((BoxItemObjViewModel)(this.Create(Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            return new BoxItemObjViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeBoxItemObj(BoxItemObjViewModel viewModel)
        {
            // An override has to call this base method, or the view model never enters the
            // manager.
            this.BoxItemObjViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            ((IViewModelManager)(this.BoxItemObjViewModelManager)).Remove(viewModel);
        }
    }
}
