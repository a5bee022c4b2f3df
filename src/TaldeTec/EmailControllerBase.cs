/*
 * Keeps an injected manager of EmailViewModel instances in step with the controller. Initialize
 * casts the incoming view model and hands it to InitializeEmail, which adds it to the manager.
 * DisposingViewModel removes it after the base disposal step. CreateEmail makes an instance with a
 * new GUID identifier, and CreateEmpty makes one bound to this controller's event aggregator.
 * EmailController overrides InitializeEmail and calls this base so the manager still receives each
 * view model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using uFrame.MVVM.Services;

namespace TaldeTec
{
    public class EmailControllerBase:uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<EmailViewModel> _EmailViewModelManager;
        
        /// <summary>
        /// Injected under the name "Email". EmailViewModels and the add and remove calls
        /// dereference it, so it must be set before they run.
        /// </summary>
        [uFrame.IOC.Inject("Email")]
        public uFrame.MVVM.ViewModels.IViewModelManager<EmailViewModel> EmailViewModelManager
        {
            get
            {
                return _EmailViewModelManager ;
            }
            set
            {
                _EmailViewModelManager  = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<EmailViewModel> EmailViewModels
        {
            get
            {
                return this.EmailViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeEmail(((EmailViewModel)(viewModel)));
        }
        
        public virtual EmailViewModel CreateEmail()
        {
            return ((EmailViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new EmailViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeEmail(EmailViewModel viewModel)
        {
            this.EmailViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.EmailViewModelManager.Remove(viewModel);
        }
    }
}
