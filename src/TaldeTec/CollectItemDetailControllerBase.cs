/*
 * Tracks CollectItemDetailViewModel instances through a view model manager injected under the name
 * CollectItemDetail. A model passed to Initialize is cast and added to the manager. It is removed
 * when disposed, after the base disposal step runs. CreateCollectItemDetail passes a new GUID
 * string to the base Create, so each created model gets a distinct identifier. CreateEmpty
 * provides the bare instance.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;

namespace TaldeTec
{ 
    public class CollectItemDetailControllerBase : Controller  {
        private IViewModelManager<CollectItemDetailViewModel> _CollectItemDetailViewModelManager;
        
        [Inject("CollectItemDetail")]
        public IViewModelManager<CollectItemDetailViewModel> CollectItemDetailViewModelManager
        {
            get { return _CollectItemDetailViewModelManager; }
            set { _CollectItemDetailViewModelManager = value; }
        }
        
        public IEnumerable<CollectItemDetailViewModel> CollectItemDetailViewModels
        {
            // The getter dereferences the manager directly, so using this before injection throws.
            get { return CollectItemDetailViewModelManager.ViewModels; }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel)
        {
			base.Initialize(viewModel);
            // Casting throws an InvalidCastException for any other view model type.
            InitializeCollectItemDetail((CollectItemDetailViewModel)viewModel);
        }
        public virtual CollectItemDetailViewModel CreateCollectItemDetail()
        {
            var viewModel = (CollectItemDetailViewModel)Create(System.Guid.NewGuid().ToString());
            return viewModel;
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new CollectItemDetailViewModel(EventAggregator);
        }

        public virtual void InitializeCollectItemDetail(CollectItemDetailViewModel viewModel)
        {
            CollectItemDetailViewModelManager.Add(viewModel);        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            ((IViewModelManager)CollectItemDetailViewModelManager).Remove(viewModel);
        }
    }
}
