/*
 * Controller base that keeps every treasure-box view model in a manager injected under the name
 * ExploreTreasureBox. It routes each view model's OpenBox signal to an overridable OpenBox method.
 * Initialize casts the incoming view model, wires its signal and adds it to the manager, and
 * DisposingViewModel removes it again. A click travels from the signal to OpenBoxHandler, and then
 * to OpenBox with the command's sender cast back to the view model.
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
    public class ExploreTreasureBoxControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<ExploreTreasureBoxViewModel> _ExploreTreasureBoxViewModelManager;

        [uFrame.IOC.Inject("ExploreTreasureBox")]
        public uFrame.MVVM.ViewModels.IViewModelManager<ExploreTreasureBoxViewModel> ExploreTreasureBoxViewModelManager
        {
            get
            {
                return _ExploreTreasureBoxViewModelManager;
            }
            set
            {
                _ExploreTreasureBoxViewModelManager = value;
            }
        }

        /// <summary>
        /// Reads straight through to the manager, so it needs the manager to have been injected
        /// first.
        /// </summary>
        public IEnumerable<ExploreTreasureBoxViewModel> ExploreTreasureBoxViewModels
        {
            get
            {
                return ExploreTreasureBoxViewModelManager.ViewModels;
            }
        }

        public override void Setup()
        {
            base.Setup();

        }

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException if a view model of any other type is passed in.
            InitializeExploreTreasureBox((ExploreTreasureBoxViewModel)viewModel);
        }

        public virtual ExploreTreasureBoxViewModel CreateExploreTreasureBox()
        {
            // Each call passes a fresh GUID string as the identifier.
            return (ExploreTreasureBoxViewModel)Create(System.Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new ExploreTreasureBoxViewModel(EventAggregator);
        }

        public virtual void InitializeExploreTreasureBox(ExploreTreasureBoxViewModel viewModel)
        {
            // The handler is bound before the view model is added, so every view model in the
            // manager already routes OpenBox.
            viewModel.OpenBox.Action = OpenBoxHandler;
            this.ExploreTreasureBoxViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            (this.ExploreTreasureBoxViewModelManager).Remove(viewModel);
        }

        /// <summary>
        /// Empty hook for subclasses; ExploreTreasureBoxController overrides it.
        /// </summary>
        public virtual void OpenBox(ExploreTreasureBoxViewModel viewModel)
        {
        }

        public virtual void OpenBoxHandler(OpenBoxCommand command)
        {
            // The as cast yields null when the sender is missing or of another type, and OpenBox
            // then receives that null.
            OpenBox(command.Sender as TaldeTec.ExploreTreasureBoxViewModel);
        }
    }
}
