/*
 * Supplies the controller plumbing for SearchViewModel, using a view model manager injected under
 * the key "Search". Initialize casts the incoming view model and hands it to InitializeSearch,
 * which adds it to the manager. DisposingViewModel removes it again, so the manager holds the view
 * models between those two calls.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.IOC;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System.Collections;
using uFrame.MVVM.Services;
using Newtonsoft.Json.Linq;

namespace TaldeTec {
    public class SearchControllerBase : uFrame.MVVM.Controller {

        private uFrame.MVVM.ViewModels.IViewModelManager<SearchViewModel> _SearchViewModelManager;

        [uFrame.IOC.Inject("Search")]
        public uFrame.MVVM.ViewModels.IViewModelManager<SearchViewModel> SearchViewModelManager {
            get {
                return this._SearchViewModelManager;
            }
            set {
                this._SearchViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<SearchViewModel> SearchViewModels {
            get {
                return this.SearchViewModelManager.ViewModels;
            }
        }

        /// <summary>
        /// For internal use only
        /// </summary>
        public override void Setup() {
            base.Setup();
        }

        /// <summary>
        /// Initializes the specified ViewModel
        /// </summary>
        /// <param name="viewModel">ViewModel.</param>
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException if a view model of another type is passed.
            this.InitializeSearch(((SearchViewModel)(viewModel)));
        }

        public virtual SearchViewModel CreateSearch() {
            // A fresh GUID string is used as the identifier, so each created view model gets a
            // distinct one.
            return ((SearchViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        /// <summary>
        /// Creates an empty ViewModel, used for de-serialization
        /// Overriden by CodeGen
        /// </summary>
        /// <returns></returns>
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new SearchViewModel(this.EventAggregator);
        }

        /// <summary>
        /// Overrides must call this base version, or the view model is never added to the manager.
        /// </summary>
        public virtual void InitializeSearch(SearchViewModel viewModel) {
            this.SearchViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.SearchViewModelManager.Remove(viewModel);
        }
    }
}
