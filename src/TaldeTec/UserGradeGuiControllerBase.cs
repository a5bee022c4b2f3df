/*
 * A uFrame MVVM controller that keeps UserGradeGuiViewModel instances in a manager injected under
 * the name UserGradeGui. Initialize casts the view model and passes it to InitializeUserGradeGui,
 * which binds its GetUserGrade and Commands commands to this controller's handlers before adding
 * it to the manager. Each handler turns its command's sender back into the view model and calls a
 * virtual method that does nothing here and is meant to be overridden. DisposingViewModel removes
 * the view model from the manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TaldeTec;
using UnityEngine;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.MVVM;
using UniRx;

namespace TaldeTec
{
	public class UserGradeGuiControllerBase : uFrame.MVVM.Controller {
		private uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.UserGradeGuiViewModel> _UserGradeGuiViewModelManager;
		
		[uFrame.IOC.InjectAttribute("UserGradeGui")]
		public uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.UserGradeGuiViewModel> UserGradeGuiViewModelManager {
			get {
				return _UserGradeGuiViewModelManager;
			}
			set {
				_UserGradeGuiViewModelManager = value;
			}
		}
		
		public IEnumerable<TaldeTec.UserGradeGuiViewModel> UserGradeGuiViewModels {
			get {
				// Throws a NullReferenceException if the manager has not yet been injected.
				return UserGradeGuiViewModelManager.ViewModels;
			}
		}
		
		public override void Setup () {
			base.Setup();
		}
		
		public override void Initialize (uFrame.MVVM.ViewModels.ViewModel viewModel) {
			base.Initialize(viewModel);
			// The direct cast throws InvalidCastException for a view model of another type.
			this.InitializeUserGradeGui(((TaldeTec.UserGradeGuiViewModel)(viewModel)));
		}
		
		public virtual TaldeTec.UserGradeGuiViewModel CreateUserGradeGui () {
			// Each call supplies a new GUID string as the identifier.
			return ((TaldeTec.UserGradeGuiViewModel)(this.Create(Guid.NewGuid().ToString())));
		}
		
		public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty () {
			return new TaldeTec.UserGradeGuiViewModel(this.EventAggregator);
		}
		
		/// <summary>
		/// Initializes the created VM.
		/// </summary>
		public virtual void InitializeUserGradeGui (TaldeTec.UserGradeGuiViewModel viewModel) {
			// After these two assignments, executing either command on this view model runs the
			// matching handler on this controller.
			viewModel.GetUserGrade.Action = new System.Action<TaldeTec.GetUserGradeCommand>(this.GetUserGradeHandler);
			viewModel.Commands.Action = new System.Action<TaldeTec.CommandsCommand>(this.CommandsHandler);
			UserGradeGuiViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel (uFrame.MVVM.ViewModels.ViewModel viewModel) {
			base.DisposingViewModel(viewModel);
			this.UserGradeGuiViewModelManager.Remove(viewModel);
		}
		
		/// <summary>
		/// Empty by default; a derived controller overrides it to act on the command.
		/// </summary>
		public virtual void GetUserGrade (TaldeTec.UserGradeGuiViewModel viewModel) {
		}
		
		public virtual void Commands (TaldeTec.UserGradeGuiViewModel viewModel) {
		}
		
		/// <summary>
		/// Handles the GetUserGrade Command, and by default invokes GetUserGrade(viewModel).
		/// </summary>
		public virtual void GetUserGradeHandler (TaldeTec.GetUserGradeCommand command) {
			// The as cast gives null for a sender of another type, so GetUserGrade may receive
			// null.
			this.GetUserGrade((command.Sender as TaldeTec.UserGradeGuiViewModel));
		}
		
		/// <summary>
		/// Handles the Commands Command, and by default invokes Commands(viewModel).
		/// </summary>
		public virtual void CommandsHandler (TaldeTec.CommandsCommand command) {
			// A sender of another type arrives at Commands as null.
			this.Commands((command.Sender as TaldeTec.UserGradeGuiViewModel));
		}
	}
}
