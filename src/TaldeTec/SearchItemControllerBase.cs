/*
 * Supplies the controller plumbing for SearchItemViewModel, mirroring the search controller, with
 * a manager injected under the key "SearchItem". Initialize casts the incoming model and hands it
 * to InitializeSearchItem, which adds it to the manager. DisposingViewModel removes it after base
 * disposal, so the manager lists only items between those two calls.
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
using TaldeTec.ViewModels;
using Newtonsoft.Json.Linq;

namespace TaldeTec {
    public class SearchItemControllerBase : uFrame.MVVM.Controller {

        private uFrame.MVVM.ViewModels.IViewModelManager<SearchItemViewModel> _SearchItemViewModelManager;

        [uFrame.IOC.Inject("SearchItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<SearchItemViewModel> SearchItemViewModelManager {
            get {
                return this._SearchItemViewModelManager;
            }
            set {
                this._SearchItemViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<SearchItemViewModel> SearchItemViewModels {
            get {
                // Reads straight from the manager, so enumeration reflects the registrations
                // present at that moment.
                return this.SearchItemViewModelManager.ViewModels;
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
            // The cast throws if the view model is not a SearchItemViewModel.
            this.InitializeSearchItem(((SearchItemViewModel)(viewModel)));
        }

        public virtual SearchItemViewModel CreateSearchItem() {
            // A new GUID string is used as the identifier on every call.
            return ((SearchItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        /// <summary>
        /// Creates an empty ViewModel, used for de-serialization
        /// Overriden by CodeGen
        /// </summary>
        /// <returns></returns>
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new SearchItemViewModel(this.EventAggregator);
        }

        public virtual void InitializeSearchItem(SearchItemViewModel viewModel) {
            // Subclass overrides, such as the one in SearchItemController, call this to keep the
            // item tracked.
            this.SearchItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.SearchItemViewModelManager.Remove(viewModel);
        }
    }
}
