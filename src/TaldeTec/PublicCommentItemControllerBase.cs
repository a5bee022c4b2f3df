/*
 * Controller base for PublicCommentItemViewModel. It creates empty models with the event
 * aggregator. Initialize only registers the model in the manager injected under
 * "PublicCommentItem", and disposing removes it. No commands are wired here.
 */
namespace TaldeTec
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using uFrame.IOC;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;

    public class PublicCommentItemControllerBase : Controller
    {
        private IViewModelManager<PublicCommentItemViewModel> _PublicCommentItemViewModelManager;

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // This is a direct cast, so a model of another type throws before registration.
            this.InitializePublicCommentItem((PublicCommentItemViewModel) viewModel);
        }

        /// <summary>
        /// Each call uses a new GUID string as the identifier, so created items get distinct
        /// identifiers.
        /// </summary>
        public virtual PublicCommentItemViewModel CreatePublicCommentItem() =>
            (PublicCommentItemViewModel) this.Create(Guid.NewGuid().ToString());

        public override ViewModel CreateEmpty() =>
            new PublicCommentItemViewModel(base.EventAggregator);

        public virtual void InitializePublicCommentItem(PublicCommentItemViewModel viewModel)
        {
            this.PublicCommentItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal follows base disposal, so PublicCommentItemViewModels lists only models that
            // have not been disposed.
            this.PublicCommentItemViewModelManager.Remove(viewModel);
        }

        [Inject("PublicCommentItem")]
        public IViewModelManager<PublicCommentItemViewModel> PublicCommentItemViewModelManager
        {
            get => 
                this._PublicCommentItemViewModelManager;
            set => 
                this._PublicCommentItemViewModelManager = value;
        }

        /// <summary>
        /// Enumerates the injected manager's models directly, so the manager must be set before
        /// this is read.
        /// </summary>
        public IEnumerable<PublicCommentItemViewModel> PublicCommentItemViewModels =>
            this.PublicCommentItemViewModelManager.ViewModels;
    }
}
