/*
 * Keeps an injected manager of EmailAwardViewModel instances in step with this controller. uFrame
 * calls Initialize with a plain ViewModel, which is cast and passed to InitializeEmailAward, where
 * it is added to the manager. DisposingViewModel removes it again after the base disposal step.
 * CreateEmailAward and CreateEmpty make new instances that share this controller's event
 * aggregator.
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
    public class  EmailAwardControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<EmailAwardViewModel> _EmailAwardViewModelManager;
        
        /// <summary>
        /// Injected under the name "EmailAward". The view-model list and the add and remove calls
        /// all dereference it, so it must be set before any of them run.
        /// </summary>
        [uFrame.IOC.Inject("EmailAward")]
        public uFrame.MVVM.ViewModels.IViewModelManager<EmailAwardViewModel> EmailAwardViewModelManager
        {
            get
            {
                return _EmailAwardViewModelManager ;
            }
            set
            {
                _EmailAwardViewModelManager  = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<EmailAwardViewModel> EmailAwardViewModels
        {
            get
            {
                return this.EmailAwardViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeEmailAward(((EmailAwardViewModel)(viewModel)));
        }
        
        public virtual EmailAwardViewModel CreateEmailAward()
        {
            // Each call passes a fresh GUID string as the identifier, so every created award gets
            // a new one.
            return ((EmailAwardViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new EmailAwardViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeEmailAward(EmailAwardViewModel viewModel)
        {
            this.EmailAwardViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.EmailAwardViewModelManager.Remove(viewModel);
        }
    }
}
