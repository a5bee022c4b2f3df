/*
 * View component for one award parameter entry that forwards the award detail commands to the
 * AwardDetailViewModel bound to its view. The parameterless Execute methods create a new command
 * with Sender set to that view model. The overloads reuse the given command and overwrite its
 * Sender before pushing it. AwardParameterItem adds nothing to the base.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM.Services;
    using UnityEngine;
    using uFrame.IOC;
    using uFrame.MVVM;
    using uFrame.MVVM.Views;
    using uFrame.Attributes;
    using UniRx;
    
    
    public class AwardParameterItemBase : uFrame.MVVM.Views.ViewComponent {
        /// <summary>
        /// Casts the owning view's view model object to AwardDetailViewModel, so the item's view
        /// must be bound to an award detail view model or this cast throws.
        /// </summary>
        public virtual AwardDetailViewModel AwardDetail {
            get {
                return ((AwardDetailViewModel)(this.View.ViewModelObject));
            }
        }
        public virtual void ExecuteRefreshAward() {
            this.AwardDetail.RefreshAward.OnNext(new RefreshAwardCommand() {
                        Sender = this.AwardDetail
                    });
        }
        public virtual void ExecuteDeleteAwardHint() {
            this.AwardDetail.DeleteAwardHint.OnNext(new DeleteAwardHintCommand() {
                        Sender = this.AwardDetail
                    });
        }
        public virtual void ExecuteGetAwardHint() {
            this.AwardDetail.GetAwardHint.OnNext(new GetAwardHintCommand() {
                        Sender = this.AwardDetail
                    });
        }
        public virtual void ExecuteAddAwardHint() {
            this.AwardDetail.AddAwardHint.OnNext(new AddAwardHintCommand() {
                        Sender = this.AwardDetail
                    });
        }

        public virtual void ExecuteRefreshAward(RefreshAwardCommand command) {
            command.Sender = AwardDetail;
            AwardDetail.RefreshAward.OnNext(command);
        }

        public virtual void ExecuteDeleteAwardHint(DeleteAwardHintCommand command) {
            command.Sender = AwardDetail;
            AwardDetail.DeleteAwardHint.OnNext(command);
        }

        public virtual void ExecuteGetAwardHint(GetAwardHintCommand command) {
            command.Sender = AwardDetail;
            AwardDetail.GetAwardHint.OnNext(command);
        }

        public virtual void ExecuteAddAwardHint(AddAwardHintCommand command) {
            command.Sender = AwardDetail;
            AwardDetail.AddAwardHint.OnNext(command);
        }
    }

    public class AwardParameterItem : AwardParameterItemBase
    {
    }
}
