/*
 * Controller base for user-setting view models, which it keeps in a manager injected under the
 * name UserSetting. Initializing a view model binds its SetEnableSoundEffect and SetEnableShake
 * signals to their handlers and adds it to the manager; disposing removes it. Each handler casts
 * the command's sender back to UserSettingViewModel and calls an empty virtual method that
 * subclasses can override.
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
    public class UserSettingControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<UserSettingViewModel> _UserSettingViewModelManager;

        [uFrame.IOC.Inject("UserSetting")]
        public uFrame.MVVM.ViewModels.IViewModelManager<UserSettingViewModel> UserSettingViewModelManager
        {
            get
            {
                return _UserSettingViewModelManager;
            }
            set
            {
                _UserSettingViewModelManager = value;
            }
        }

        public IEnumerable<UserSettingViewModel> UserSettingViewModels
        {
            get
            {
                // Reads straight through to the manager, so it needs the manager to have been
                // injected first.
                return UserSettingViewModelManager.ViewModels;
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
            InitializeUserSetting((UserSettingViewModel)viewModel);
        }

        public virtual UserSettingViewModel CreateUserSetting()
        {
            // Each call passes a fresh GUID string as the identifier.
            return (UserSettingViewModel)Create(System.Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new UserSettingViewModel(EventAggregator);
        }

        public virtual void InitializeUserSetting(UserSettingViewModel viewModel)
        {
            // Both signals are bound before the view model joins the manager.
            viewModel.SetEnableSoundEffect.Action = SetEnableSoundEffectHandler;
            viewModel.SetEnableShake.Action = SetEnableShakeHandler;
            this.UserSettingViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            (this.UserSettingViewModelManager).Remove(viewModel);
        }

        public virtual void SetEnableSoundEffect(UserSettingViewModel viewModel)
        {
        }

        public virtual void SetEnableShake(UserSettingViewModel viewModel)
        {
        }

        public virtual void SetEnableSoundEffectHandler(SetEnableSoundEffectCommand command)
        {
            // The as cast yields null for a missing or foreign sender, which happens with a
            // command sent by the view model's own Execute methods.
            SetEnableSoundEffect(command.Sender as TaldeTec.UserSettingViewModel);
        }

        public virtual void SetEnableShakeHandler(SetEnableShakeCommand command)
        {
            SetEnableShake(command.Sender as TaldeTec.UserSettingViewModel);
        }
    }
}
