/*
 * Controller base for nickname view models, which it keeps in a manager injected under the name
 * UserNickname. Initialize casts the view model, binds its GetNickname signal to
 * GetNicknameHandler and adds it to the manager; DisposingViewModel removes it. The handler casts
 * the command's sender back to UserNicknameViewModel and passes it, possibly null, to the virtual
 * GetNickname, which UserNicknameController overrides.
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
    public partial class UserNicknameControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<UserNicknameViewModel> _UserNicknameViewModelManager;

        [uFrame.IOC.Inject("UserNickname")]
        public uFrame.MVVM.ViewModels.IViewModelManager<UserNicknameViewModel> UserNicknameViewModelManager
        {
            get
            {
                return _UserNicknameViewModelManager;
            }
            set
            {
                _UserNicknameViewModelManager = value;
            }
        }

        public IEnumerable<UserNicknameViewModel> UserNicknameViewModels
        {
            get
            {
                // Reads straight through to the manager, so it needs the manager to have been
                // injected first.
                return UserNicknameViewModelManager.ViewModels;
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
            InitializeUserNickname((UserNicknameViewModel)viewModel);
        }

        public virtual UserNicknameViewModel CreateUserNickname()
        {
            // Each call passes a fresh GUID string as the identifier.
            return (UserNicknameViewModel)Create(System.Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new UserNicknameViewModel(EventAggregator);
        }

        public virtual void InitializeUserNickname(UserNicknameViewModel viewModel)
        {
            // The signal is bound before the view model is added, so every managed view model
            // already routes GetNickname.
            viewModel.GetNickname.Action = GetNicknameHandler;
            this.UserNicknameViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            (this.UserNicknameViewModelManager).Remove(viewModel);
        }

        public virtual void GetNickname(UserNicknameViewModel viewModel)
        {
        }

        public virtual void GetNicknameHandler(GetNicknameCommand command)
        {
            // The as cast gives null for a missing or foreign sender.
            GetNickname(command.Sender as TaldeTec.UserNicknameViewModel);
        }
    }
}
