/*
 * Keeps a registry of AwardKnapsackGui view models in an injected manager and sends their
 * GetAwardKnapsack command to an overridable method. Initialize casts the incoming view model and
 * runs InitializeAwardKnapsackGui, which binds the command's Action to GetAwardKnapsackHandler and
 * adds the view model to the manager. DisposingViewModel takes it out of the manager again. The
 * handler passes the command's Sender on to GetAwardKnapsack, which is empty here, so a subclass
 * supplies the behaviour by overriding it.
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
    public class AwardKnapsackGuiControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<AwardKnapsackGuiViewModel> _AwardKnapsackGuiViewModelManager;
        
        /// <summary>
        /// The name "AwardKnapsackGui" picks which registered manager the container injects here.
        /// </summary>
        [uFrame.IOC.Inject("AwardKnapsackGui")]
        public uFrame.MVVM.ViewModels.IViewModelManager<AwardKnapsackGuiViewModel> AwardKnapsackGuiViewModelManager
        {
            get
            {
                return _AwardKnapsackGuiViewModelManager;
            }
            set
            {
                _AwardKnapsackGuiViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Reads through the manager, so this throws a NullReferenceException if nothing has been
        /// injected yet.
        /// </summary>
        public System.Collections.Generic.IEnumerable<AwardKnapsackGuiViewModel> AwardKnapsackGuiViewModels
        {
            get
            {
                return AwardKnapsackGuiViewModelManager.ViewModels;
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
            InitializeAwardKnapsackGui(((AwardKnapsackGuiViewModel)(viewModel)));
        }
        
        public virtual AwardKnapsackGuiViewModel CreateAwardKnapsackGui()
        {
            // A fresh GUID string is passed as the identifier, so each call asks for a distinct
            // one.
            return ((AwardKnapsackGuiViewModel)(this.Create(Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            return new AwardKnapsackGuiViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeAwardKnapsackGui(AwardKnapsackGuiViewModel viewModel)
        {
            // This assignment replaces any Action already on the command, so the handler below is
            // what runs.
            viewModel.GetAwardKnapsack.Action = GetAwardKnapsackHandler;
            this.AwardKnapsackGuiViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            ((IViewModelManager)(this.AwardKnapsackGuiViewModelManager)).Remove(viewModel);
        }
        
        public virtual void GetAwardKnapsack(AwardKnapsackGuiViewModel viewModel)
        {
        }

        public virtual void GetAwardKnapsackHandler(GetAwardKnapsackCommand command)
        {
            // The `as` cast gives null when Sender is not an AwardKnapsackGuiViewModel, and
            // GetAwardKnapsack then receives null.
            this.GetAwardKnapsack(command.Sender as AwardKnapsackGuiViewModel);
        }
    }
}
