/*
 * Controller that creates, wires and tracks NewMessageViewModel instances. Initialize casts the
 * view model and passes it to InitializeNewMessage, which routes its HaveNewMessage command to
 * HaveNewMessageHandler and registers it with the injected manager. DisposingViewModel removes it
 * from that manager again. The handler forwards the command's sender to the overridable
 * HaveNewMessage, which does nothing here.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using uFrame.Json;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Bindings;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec
{
    public class NewMessageControllerBase : Controller
    {
        private IViewModelManager<NewMessageViewModel> _NewMessageViewModelManager;

        /// <summary>
        /// Filled by the container under the "NewMessage" key; it must be set before Initialize or
        /// DisposingViewModel runs, since both dereference it.
        /// </summary>
        [Inject("NewMessage")]
        public IViewModelManager<NewMessageViewModel> NewMessageViewModelManager
        {
            get { return _NewMessageViewModelManager; }
            set { _NewMessageViewModelManager = value; }
        }

        public IEnumerable<NewMessageViewModel> NewMessageViewModels
        {
            get { return NewMessageViewModelManager.ViewModels; }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeNewMessage((NewMessageViewModel) viewModel);
        }

        public virtual NewMessageViewModel CreateNewMessage()
        {
            // A fresh GUID string is used as the identifier, so each call passes a distinct one to
            // Create.
            return (NewMessageViewModel) Create(Guid.NewGuid().ToString());
        }

        public override ViewModel CreateEmpty()
        {
            return new NewMessageViewModel(EventAggregator);
        }

        public virtual void InitializeNewMessage(NewMessageViewModel viewModel)
        {
            viewModel.HaveNewMessage.Action = HaveNewMessageHandler;
            NewMessageViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            ((IViewModelManager) NewMessageViewModelManager).Remove(viewModel);
        }

        public virtual void HaveNewMessage(NewMessageViewModel viewModel)
        {
        }

        public virtual void HaveNewMessageHandler(HaveNewMessageCommand command)
        {
            // A sender that is not a NewMessageViewModel arrives here as null because of the as
            // cast.
            HaveNewMessage(command.Sender as NewMessageViewModel);
        }
    }
}
