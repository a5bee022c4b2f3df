/*
 * View component that turns UI calls into award detail commands and sets the award's icon image.
 * Each Execute method pushes a command onto the matching command stream of the
 * AwardDetailViewModel bound to the owning view. Sender is set to that view model so the
 * controller's handler can cast it back. The overloads that take a command reuse the caller's
 * instance but overwrite its Sender before pushing it.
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
    using UnityEngine.UI;
    using UniRx;
    
    
    public class AwardDetailIconBase : uFrame.MVVM.Views.ViewComponent {
        /// <summary>
        /// Cast of the owning view's view model object; a view bound to another view model type
        /// makes this cast throw.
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

    public class AwardDetailIcon : AwardDetailIconBase
    {
        public Image AwardIcon;

        /// <summary>
        /// Hands the texture and the AwardIcon image to the shared utility, which replaces the
        /// image's sprite.
        /// </summary>
        public void SetAwardIcon(Texture2D texture2D) {
            FensaBex.Common.UnityUtils.ChangeImageSprite(AwardIcon, texture2D);
        }
    }
}
