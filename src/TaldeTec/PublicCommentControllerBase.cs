/*
 * Controller base for PublicCommentViewModel. Initialize casts the model, wires its four commands
 * to handler methods, and registers it in the injected manager; disposing removes it again. Each
 * handler casts the command's sender with as, so a sender of another type reaches the work method
 * as null. The work methods are empty virtuals left for a subclass to fill. CreatePublicComment
 * builds a model whose identifier is a new GUID string.
 */
namespace TaldeTec
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using uFrame.IOC;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;

    public class PublicCommentControllerBase : Controller
    {
        /// <summary>
        /// Backing field for the manager that injection keyed "PublicComment" sets.
        /// </summary>
        private IViewModelManager<PublicCommentViewModel> _PublicCommentViewModelManager;

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // This is a direct cast, so a model of another type throws before any command is
            // wired.
            this.InitializePublicComment((PublicCommentViewModel) viewModel);
        }

        public virtual PublicCommentViewModel CreatePublicComment() =>
            (PublicCommentViewModel) this.Create(Guid.NewGuid().ToString());

        public override ViewModel CreateEmpty() =>
            new PublicCommentViewModel(base.EventAggregator);

        public virtual void InitializePublicComment(PublicCommentViewModel viewModel)
        {
            viewModel.SetLove.Action = new Action<SetLoveCommand>(this.SetLoveHandler);
            viewModel.RefreshData.Action = new Action<RefreshDataCommand>(this.RefreshDataHandler);
            viewModel.RefreshComment.Action = new Action<RefreshCommentCommand>(this.RefreshCommentHandler);
            viewModel.AddComment.Action = new Action<AddCommentCommand>(this.AddCommentHandler);
            // Registration comes after the wiring, so every model in the manager already has its
            // command actions set.
            this.PublicCommentViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // After base disposal the model is removed from the manager, which keeps
            // PublicCommentViewModels limited to live models.
            this.PublicCommentViewModelManager.Remove(viewModel);
        }

        [Inject("PublicComment")]
        public IViewModelManager<PublicCommentViewModel> PublicCommentViewModelManager
        {
            get => 
                this._PublicCommentViewModelManager;
            set => 
                this._PublicCommentViewModelManager = value;
        }

        /// <summary>
        /// Reads the manager's collection directly, so what it lists reflects every Add and Remove
        /// made above.
        /// </summary>
        public IEnumerable<PublicCommentViewModel> PublicCommentViewModels =>
            this.PublicCommentViewModelManager.ViewModels;

        public virtual void RefreshData(PublicCommentViewModel viewModel)
        {
        }

        public virtual void RefreshComment(PublicCommentViewModel viewModel)
        {
        }

        public virtual void SetLoveHandler(SetLoveCommand command)
        {
            // The command's int Argument is passed through unchanged as arg.
            this.SetLove(command.Sender as PublicCommentViewModel, command.Argument);
        }

        public virtual void RefreshDataHandler(RefreshDataCommand command)
        {
            this.RefreshData(command.Sender as PublicCommentViewModel);
        }

        public virtual void RefreshCommentHandler(RefreshCommentCommand command)
        {
            this.RefreshComment(command.Sender as PublicCommentViewModel);
        }

        public virtual void AddCommentHandler(AddCommentCommand command)
        {
            // The Argument carries the PublicCommentItemViewModel to add.
            this.AddComment(command.Sender as PublicCommentViewModel, command.Argument);
        }

        public virtual void SetLove(PublicCommentViewModel viewModel, int arg)
        {
        }

        public virtual void AddComment(PublicCommentViewModel viewModel, PublicCommentItemViewModel arg)
        {
        }
    }
}
