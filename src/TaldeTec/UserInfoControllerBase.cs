/*
 * A uFrame MVVM controller that keeps UserInfoViewModel instances in a manager injected under the
 * name UserInfo. Initialize casts the view model and passes it to InitializeUserInfo, which binds
 * the ChangeUserInfo and GetUserInfo commands to this controller's handlers and then adds it to
 * the manager. The handlers recover the sending view model and call virtual methods that are empty
 * here, so a derived controller supplies the behavior. DisposingViewModel removes the view model
 * from the manager again.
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
	public class UserInfoControllerBase : uFrame.MVVM.Controller {
		private uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.UserInfoViewModel> _UserInfoViewModelManager;
		
		[uFrame.IOC.InjectAttribute("UserInfo")]
		public uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.UserInfoViewModel> UserInfoViewModelManager {
			get {
				return _UserInfoViewModelManager;
			}
			set {
				_UserInfoViewModelManager = value;
			}
		}
		
		public IEnumerable<TaldeTec.UserInfoViewModel> UserInfoViewModels {
			get {
				// Throws a NullReferenceException if read before the manager is injected.
				return UserInfoViewModelManager.ViewModels;
			}
		}
		
		public override void Setup () {
			base.Setup();
		}
		
		public override void Initialize (uFrame.MVVM.ViewModels.ViewModel viewModel) {
			base.Initialize(viewModel);
			// The direct cast throws InvalidCastException for a view model of another type.
			this.InitializeUserInfo(((TaldeTec.UserInfoViewModel)(viewModel)));
		}
		
		public virtual TaldeTec.UserInfoViewModel CreateUserInfo () {
			// A fresh GUID string per call keeps identifiers distinct.
			return ((TaldeTec.UserInfoViewModel)(this.Create(Guid.NewGuid().ToString())));
		}
		
		public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty () {
			return new TaldeTec.UserInfoViewModel(this.EventAggregator);
		}
		
		/// <summary>
		/// Initializes the created VM.
		/// </summary>
		public virtual void InitializeUserInfo (TaldeTec.UserInfoViewModel viewModel) {
			// Binding the command actions routes each command executed on this view model to this
			// controller's handler.
			viewModel.ChangeUserInfo.Action = new System.Action<TaldeTec.ChangeUserInfoCommand>(this.ChangeUserInfoHandler);
			viewModel.GetUserInfo.Action = new System.Action<TaldeTec.GetUserInfoCommand>(this.GetUserInfoHandler);
			UserInfoViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel (uFrame.MVVM.ViewModels.ViewModel viewModel) {
			base.DisposingViewModel(viewModel);
			this.UserInfoViewModelManager.Remove(viewModel);
		}
		
		/// <summary>
		/// Empty by default; overriding it is where a derived controller handles the command.
		/// </summary>
		public virtual void ChangeUserInfo (TaldeTec.UserInfoViewModel viewModel) {
		}
		
		public virtual void GetUserInfo (TaldeTec.UserInfoViewModel viewModel) {
		}
		
		/// <summary>
		/// Handles the ChangeUserInfo Command, and by default invokes ChangeUserInfo(viewModel).
		/// </summary>
		public virtual void ChangeUserInfoHandler (TaldeTec.ChangeUserInfoCommand command) {
			// The as cast yields null when the sender is not a UserInfoViewModel, so
			// ChangeUserInfo may receive null.
			this.ChangeUserInfo((command.Sender as TaldeTec.UserInfoViewModel));
		}
		
		/// <summary>
		/// Handles the GetUserInfo Command, and by default invokes GetUserInfo(viewModel).
		/// </summary>
		public virtual void GetUserInfoHandler (TaldeTec.GetUserInfoCommand command) {
			// A sender of another type reaches GetUserInfo as null through the as cast.
			this.GetUserInfo((command.Sender as TaldeTec.UserInfoViewModel));
		}
	}
}
