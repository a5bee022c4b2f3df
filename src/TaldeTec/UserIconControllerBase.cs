/*
 * Controller base for user-icon view models, which it keeps in a manager injected under the name
 * UserIcon. Initializing a view model binds its ChangeUserIcon, SetUserIcon and GetUserIcon
 * signals to the matching handlers, then adds it to the manager; disposing removes it. Each
 * handler casts the command's sender back to UserIconViewModel and calls an empty virtual method
 * that subclasses can override.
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
    public class UserIconControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<UserIconViewModel> _UserIconViewModelManager;

        [uFrame.IOC.Inject("UserIcon")]
        public uFrame.MVVM.ViewModels.IViewModelManager<UserIconViewModel> UserIconViewModelManager
        {
            get
            {
                return _UserIconViewModelManager;
            }
            set
            {
                _UserIconViewModelManager = value;
            }
        }

        public IEnumerable<UserIconViewModel> UserIconViewModels
        {
            get
            {
                // Reads straight through to the manager, so it needs the manager to have been
                // injected first.
                return UserIconViewModelManager.ViewModels;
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
            InitializeUserIcon((UserIconViewModel)viewModel);
        }

        public virtual UserIconViewModel CreateUserIcon()
        {
            // Each call passes a fresh GUID string as the identifier.
            return (UserIconViewModel)Create(System.Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new UserIconViewModel(EventAggregator);
        }

        public virtual void InitializeUserIcon(UserIconViewModel viewModel)
        {
            // All three signals are bound before the view model joins the manager.
            viewModel.ChangeUserIcon.Action = ChangeUserIconHandler;
            viewModel.SetUserIcon.Action = SetUserIconHandler;
            viewModel.GetUserIcon.Action = GetUserIconHandler;
            this.UserIconViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            (this.UserIconViewModelManager).Remove(viewModel);
        }

        public virtual void ChangeUserIcon(UserIconViewModel viewModel)
        {
        }

        public virtual void SetUserIcon(UserIconViewModel viewModel)
        {
        }

        public virtual void GetUserIcon(UserIconViewModel viewModel)
        {
        }

        public virtual void ChangeUserIconHandler(ChangeUserIconCommand command)
        {
            // The as cast yields null for a missing or foreign sender, and that null is passed on
            // to the hook; the other two handlers behave the same way.
            ChangeUserIcon(command.Sender as TaldeTec.UserIconViewModel);
        }

        public virtual void SetUserIconHandler(SetUserIconCommand command)
        {
            SetUserIcon(command.Sender as TaldeTec.UserIconViewModel);
        }

        public virtual void GetUserIconHandler(GetUserIconCommand command)
        {
            GetUserIcon(command.Sender as TaldeTec.UserIconViewModel);
        }
    }
}
