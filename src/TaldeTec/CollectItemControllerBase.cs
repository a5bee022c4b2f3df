/*
 * Manages the lifecycle of CollectItemViewModel instances, keeping them in an injected view model
 * manager. Initialize casts the incoming model and hands it to InitializeCollectItem, which adds
 * it to the manager. DisposingViewModel removes it again, so the manager holds only models that
 * have not been disposed. CreateCollectItem passes a fresh GUID string to the base Create, and
 * CreateEmpty supplies a blank instance.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;

namespace TaldeTec
{ 
    public class CollectItemControllerBase : Controller  {
        private IViewModelManager<CollectItemViewModel> _CollectItemViewModelManager;
        
        [Inject("CollectItem")]
        public IViewModelManager<CollectItemViewModel> CollectItemViewModelManager
        {
            get { return _CollectItemViewModelManager; }
            set { _CollectItemViewModelManager = value; }
        }
        
        public IEnumerable<CollectItemViewModel> CollectItemViewModels
        {
            // The manager is read on every access, so injection must have run before this is used.
            get { return CollectItemViewModelManager.ViewModels; }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel)
        {
			base.Initialize(viewModel);
            // The cast throws if a view model of another type is passed.
            InitializeCollectItem((CollectItemViewModel)viewModel);
        }
        public virtual CollectItemViewModel CreateCollectItem()
        {
            var viewModel = (CollectItemViewModel)Create(System.Guid.NewGuid().ToString());
            return viewModel;
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new CollectItemViewModel(EventAggregator);
        }

        public virtual void InitializeCollectItem(CollectItemViewModel viewModel)
        {
            CollectItemViewModelManager.Add(viewModel);        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            ((IViewModelManager)CollectItemViewModelManager).Remove(viewModel);
        }
    }
}
