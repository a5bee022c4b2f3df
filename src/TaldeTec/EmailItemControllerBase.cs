/*
 * Keeps an injected manager of EmailItemViewModel instances in step with the controller.
 * Initialize casts the incoming view model and passes it to InitializeEmailItem, which adds it to
 * the manager. DisposingViewModel removes it after the base disposal step. CreateEmailItem gives
 * each new instance a fresh GUID identifier, and CreateEmpty builds one with this controller's
 * event aggregator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using uFrame.MVVM.Services;

namespace TaldeTec
{
    public class  EmailItemControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<EmailItemViewModel> _EmailItemViewModelManager;
        
        /// <summary>
        /// Injected under the name "EmailItem". The list property and the add and remove calls
        /// dereference it, so it must be set before they run.
        /// </summary>
        [uFrame.IOC.Inject("EmailItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<EmailItemViewModel> EmailItemViewModelManager
        {
            get
            {
                return _EmailItemViewModelManager ;
            }
            set
            {
                _EmailItemViewModelManager  = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<EmailItemViewModel> EmailItemViewModels
        {
            get
            {
                return this.EmailItemViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeEmailItem(((EmailItemViewModel)(viewModel)));
        }
        
        public virtual EmailItemViewModel CreateEmailItem()
        {
            return ((EmailItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new EmailItemViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeEmailItem(EmailItemViewModel viewModel)
        {
            this.EmailItemViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.EmailItemViewModelManager.Remove(viewModel);
        }
    }
}
