/*
 * uFrame MVVM controller for logging in with a verification code. Each LoginByCodeViewModel it
 * creates or restores is wired so that its GetCode and LoginByCode commands call this controller's
 * handlers. The injected manager then tracks each view model until it is disposed. The handlers
 * pass the command's sender on to GetCode and LoginByCode, whose bodies here are empty.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.Kernel;
using UnityEngine;
namespace TaldeTec
{
	/// <summary>
	/// 使用验证码登录
	/// </summary>
	public class LoginByCodeControllerBase : uFrame.MVVM.Controller
	{
		[uFrame.IOC.Inject("LoginByCode")]
		public uFrame.MVVM.ViewModels.IViewModelManager<LoginByCodeViewModel> LoginByCodeViewModelManager { get; set; }

		public IEnumerable<LoginByCodeViewModel> LoginByCodeViewModels
		{
		  get
		  {
			   return LoginByCodeViewModelManager.ViewModels;
		  }
		}
		/// <summary>
		/// Invoked when the controller is setup.
		/// </summary>
		public override void Setup()
		{
			base.Setup();
		}


		/// <summary>
		/// Initialize is called when a view model is created or restored.
		/// </summary>
		/// <param name="viewModel">The viewmodel that was created.</param>
		public override void Initialize(ViewModel viewModel)
		{
			base.Initialize(viewModel);
			// The cast throws if Initialize receives a view model of another type.
			this.InitializeLoginByCode((LoginByCodeViewModel)viewModel);
		}
		/// <summary>
		/// 获取验证码
		/// </summary>
		public virtual LoginByCodeViewModel CreateLoginByCode()
		{
			// A new GUID is used as the identifier, so every call makes a distinct view model.
			return (LoginByCodeViewModel)this.Create(Guid.NewGuid().ToString());
		}

		public override ViewModel CreateEmpty()
		{
			return new LoginByCodeViewModel(EventAggregator);
		}

		public virtual void InitializeLoginByCode(LoginByCodeViewModel viewModel)
		{
			viewModel.GetCode.Action = this.GetCodeHandler;
			viewModel.LoginByCode.Action = this.LoginByCodeHandler;
			// Added after the commands are wired and removed in DisposingViewModel, so
			// LoginByCodeViewModels lists the view models that were initialized and not yet
			// disposed.
			this.LoginByCodeViewModelManager.Add(viewModel);
		}

		public override void DisposingViewModel(ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			this.LoginByCodeViewModelManager.Remove(viewModel);
		}
		public virtual void GetCode(LoginByCodeViewModel viewModel)
		{
		}
		public virtual void LoginByCode(LoginByCodeViewModel viewModel)
		{
		}
		public virtual void GetCodeHandler(GetCodeCommand command)
		{
			// The as cast passes null when the sender is not a LoginByCodeViewModel.
			this.GetCode(command.Sender as LoginByCodeViewModel );
		}
		public virtual void LoginByCodeHandler(LoginByCodeCommand command)
		{
			this.LoginByCode(command.Sender as LoginByCodeViewModel );
		}
	}
}
