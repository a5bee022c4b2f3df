/*
 * Controller base for version view models, which it keeps in a manager injected under the name
 * Version. Initialize casts the view model, binds its GetVersion signal to GetVersionHandler and
 * adds it to the manager; DisposingViewModel removes it. The handler casts the command's sender
 * back to VersionViewModel and passes it, possibly null, to the virtual GetVersion.
 */
using System;
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine.EventSystems;

using System.Collections;
using UnityEngine;

namespace TaldeTec
{
    public partial class VersionControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<VersionViewModel> _VersionViewModelManager;

        [uFrame.IOC.Inject("Version")]
        public uFrame.MVVM.ViewModels.IViewModelManager<VersionViewModel> VersionViewModelManager
        {
            get
            {
                return _VersionViewModelManager;
            }
            set
            {
                _VersionViewModelManager = value;
            }
        }

        public IEnumerable<VersionViewModel> VersionViewModels
        {
            get
            {
                // Reads straight through to the manager, so it needs the manager to have been
                // injected first.
                return VersionViewModelManager.ViewModels;
            }
        }

        public override void Setup()
        {
            base.Setup();

        }

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException for a view model of any other type.
            InitializeVersion((VersionViewModel)viewModel);
        }

        public virtual VersionViewModel CreateVersion()
        {
            // Each call passes a fresh GUID string as the identifier.
            return (VersionViewModel)Create(System.Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new VersionViewModel(EventAggregator);
        }

        public virtual void InitializeVersion(VersionViewModel viewModel)
        {
            // The signal is bound before the view model is added to the manager.
            viewModel.GetVersion.Action = GetVersionHandler;
            this.VersionViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            (this.VersionViewModelManager).Remove(viewModel);
        }

        public virtual void GetVersion(VersionViewModel viewModel)
        {
        }

        public virtual void GetVersionHandler(GetVersionCommand command)
        {
            // The as cast yields null for a missing or foreign sender.
            GetVersion(command.Sender as TaldeTec.VersionViewModel);
        }
    }
}
