/*
 * A uFrame MVVM controller that keeps MineLevelViewModel instances in an injected view model
 * manager. Initialize casts an incoming view model and passes it to InitializeMineLevel, which
 * registers it with the manager. DisposingViewModel removes it again, so MineLevelViewModels
 * reflects the manager's current contents. CreateMineLevel asks Create for an instance under a
 * fresh GUID identifier, and CreateEmpty builds a bare one that shares the controller's event
 * aggregator.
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
	public class MineLevelControllerBase : uFrame.MVVM.Controller {
		private uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.MineLevelViewModel> _MineLevelViewModelManager;
		
		/// <summary>
		/// The name MineLevel selects which registered manager the container injects here.
		/// </summary>
		[uFrame.IOC.InjectAttribute("MineLevel")]
		public uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.MineLevelViewModel> MineLevelViewModelManager {
			get {
				return _MineLevelViewModelManager;
			}
			set {
				_MineLevelViewModelManager = value;
			}
		}
		
		public IEnumerable<TaldeTec.MineLevelViewModel> MineLevelViewModels {
			get {
				// Reading this before the manager is injected throws a NullReferenceException.
				return MineLevelViewModelManager.ViewModels;
			}
		}
		
		public override void Setup () {
			base.Setup();
		}
		
		public override void Initialize (uFrame.MVVM.ViewModels.ViewModel viewModel) {
			base.Initialize(viewModel);
			// A direct cast, so a view model of another type throws InvalidCastException here.
			this.InitializeMineLevel(((TaldeTec.MineLevelViewModel)(viewModel)));
		}
		
		public virtual TaldeTec.MineLevelViewModel CreateMineLevel () {
			// Each call passes a newly generated GUID string, so separate calls get separate
			// identifiers.
			return ((TaldeTec.MineLevelViewModel)(this.Create(Guid.NewGuid().ToString())));
		}
		
		public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty () {
			return new TaldeTec.MineLevelViewModel(this.EventAggregator);
		}
		
		/// <summary>
		/// Initializes the created VM.
		/// </summary>
		public virtual void InitializeMineLevel (TaldeTec.MineLevelViewModel viewModel) {
			MineLevelViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel (uFrame.MVVM.ViewModels.ViewModel viewModel) {
			base.DisposingViewModel(viewModel);
			// Base disposal handling runs first, then the view model leaves the manager.
			this.MineLevelViewModelManager.Remove(viewModel);
		}
	}
}
