/*
 * A uFrame MVVM controller for PlayerSettingGuiViewModel instances, kept in a manager that the
 * container injects under the name PlayerSettingGui. Initialize casts the view model and hands it
 * to InitializePlayerSettingGui, which binds its four setting commands to this controller's
 * handlers and then adds it to the manager; DisposingViewModel removes it. Each handler recovers
 * the sending view model from its command and calls the matching virtual method, which does
 * nothing here, so a derived controller overrides those methods to apply back music, music, voice
 * and shake settings. CreatePlayerSettingGui makes an instance under a new GUID, and CreateEmpty
 * builds one with the controller's event aggregator.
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
	public class PlayerSettingGuiControllerBase : uFrame.MVVM.Controller {
		private uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.PlayerSettingGuiViewModel> _PlayerSettingGuiViewModelManager;
		
		[uFrame.IOC.InjectAttribute("PlayerSettingGui")]
		public uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.PlayerSettingGuiViewModel> PlayerSettingGuiViewModelManager {
			get {
				return _PlayerSettingGuiViewModelManager;
			}
			set {
				_PlayerSettingGuiViewModelManager = value;
			}
		}
		
		public IEnumerable<TaldeTec.PlayerSettingGuiViewModel> PlayerSettingGuiViewModels {
			get {
				// Throws a NullReferenceException if read before the manager has been injected.
				return PlayerSettingGuiViewModelManager.ViewModels;
			}
		}
		
		public override void Setup () {
			base.Setup();
		}
		
		public override void Initialize (uFrame.MVVM.ViewModels.ViewModel viewModel) {
			base.Initialize(viewModel);
			// A direct cast, so passing any other view model type throws InvalidCastException.
			this.InitializePlayerSettingGui(((TaldeTec.PlayerSettingGuiViewModel)(viewModel)));
		}
		
		public virtual TaldeTec.PlayerSettingGuiViewModel CreatePlayerSettingGui () {
			// A new GUID string per call gives each created view model its own identifier.
			return ((TaldeTec.PlayerSettingGuiViewModel)(this.Create(Guid.NewGuid().ToString())));
		}
		
		public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty () {
			return new TaldeTec.PlayerSettingGuiViewModel(this.EventAggregator);
		}
		
		/// <summary>
		/// Initializes the created VM.
		/// </summary>
		public virtual void InitializePlayerSettingGui (TaldeTec.PlayerSettingGuiViewModel viewModel) {
			// Assigning each Action routes execution of the command on this view model into the
			// handler on this controller; the view model is added to the manager only after all
			// four are bound.
			viewModel.SetBackMusicValue.Action = new System.Action<TaldeTec.SetBackMusicValueCommand>(this.SetBackMusicValueHandler);
			viewModel.SetMusicValue.Action = new System.Action<TaldeTec.SetMusicValueCommand>(this.SetMusicValueHandler);
			viewModel.SetVoiceValue.Action = new System.Action<TaldeTec.SetVoiceValueCommand>(this.SetVoiceValueHandler);
			viewModel.SetEnableShake.Action = new System.Action<TaldeTec.SetEnableShakeCommand>(this.SetEnableShakeHandler);
			PlayerSettingGuiViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel (uFrame.MVVM.ViewModels.ViewModel viewModel) {
			base.DisposingViewModel(viewModel);
			// Base disposal runs before removal from the manager.
			this.PlayerSettingGuiViewModelManager.Remove(viewModel);
		}
		
		/// <summary>
		/// Does nothing by default; overriding it is how a derived controller reacts to the
		/// command.
		/// </summary>
		public virtual void SetBackMusicValue (TaldeTec.PlayerSettingGuiViewModel viewModel) {
		}
		
		public virtual void SetMusicValue (TaldeTec.PlayerSettingGuiViewModel viewModel) {
		}
		
		public virtual void SetVoiceValue (TaldeTec.PlayerSettingGuiViewModel viewModel) {
		}
		
		public virtual void SetEnableShake (TaldeTec.PlayerSettingGuiViewModel viewModel) {
		}
		
		/// <summary>
		/// Handles the SetBackMusicValue Command, and by default invokes SetBackMusicValue(viewModel).
		/// </summary>
		public virtual void SetBackMusicValueHandler (TaldeTec.SetBackMusicValueCommand command) {
			// The as cast yields null when the sender is not a PlayerSettingGuiViewModel, so
			// SetBackMusicValue can be called with null.
			this.SetBackMusicValue((command.Sender as TaldeTec.PlayerSettingGuiViewModel));
		}
		
		/// <summary>
		/// Handles the SetMusicValue Command, and by default invokes SetMusicValue(viewModel).
		/// </summary>
		public virtual void SetMusicValueHandler (TaldeTec.SetMusicValueCommand command) {
			// A sender of another type reaches SetMusicValue as null through the as cast.
			this.SetMusicValue((command.Sender as TaldeTec.PlayerSettingGuiViewModel));
		}
		
		/// <summary>
		/// Handles the SetVoiceValue Command, and by default invokes SetVoiceValue(viewModel).
		/// </summary>
		public virtual void SetVoiceValueHandler (TaldeTec.SetVoiceValueCommand command) {
			// A sender of another type reaches SetVoiceValue as null through the as cast.
			this.SetVoiceValue((command.Sender as TaldeTec.PlayerSettingGuiViewModel));
		}
		
		/// <summary>
		/// Handles the SetEnableShake Command, and by default invokes SetEnableShake(viewModel).
		/// </summary>
		public virtual void SetEnableShakeHandler (TaldeTec.SetEnableShakeCommand command) {
			// A sender of another type reaches SetEnableShake as null through the as cast.
			this.SetEnableShake((command.Sender as TaldeTec.PlayerSettingGuiViewModel));
		}
	}
}
