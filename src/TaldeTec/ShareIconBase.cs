/*
 * Publishes share and navigation commands on the ShareMainViewModel of the view this component
 * belongs to. Each action comes in two forms: without arguments it builds a new command, and with
 * a command it reuses the caller's object. In both cases Sender is set to the view model, which
 * the controller's handlers read to choose the model they act on.
 */
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;
using UniRx;
namespace TaldeTec
{
    public class ShareIconBase : uFrame.MVVM.Views.ViewComponent
    {
        /// <summary>
        /// Looked up from the owning view on every call, so it follows a rebinding. The cast throws
        /// if that view holds another model type.
        /// </summary>
        public virtual ShareMainViewModel ShareMain
        {
            get { return (ShareMainViewModel)View.ViewModelObject; }
        }

        public virtual void ExecuteShareQQ()
        {
            ShareMain.ShareQQ.OnNext(new ShareQQCommand() {Sender = ShareMain});
        }
        
        public virtual void ExecuteShareWX()
        {
            ShareMain.ShareWX.OnNext(new ShareWXCommand() {Sender = ShareMain});
        }
        
        public virtual void ExecuteShareWEIBO()
        {
            ShareMain.ShareWEIBO.OnNext(new ShareWEIBOCommand() {Sender = ShareMain});
        }
        
        public virtual void ExecuteShareWXFriend()
        {
            ShareMain.ShareWXFriend.OnNext(new ShareWXFriendCommand() {Sender = ShareMain});
        }
        
        public virtual void ExecutePop()
        {
            // Reaches ShareMainController.Pop, which fills appName from the application's product
            // name.
            ShareMain.Pop.OnNext(new PopCommand() {Sender = ShareMain});
        }
        
        public virtual void ExecuteBackBtn()
        {
            // Reaches ShareMainController.BackBtn, which closes the GUI named "ShareGui".
            ShareMain.BackBtn.OnNext(new BackBtnCommand() {Sender = ShareMain});
        }
        
        public virtual void ExecuteShareQQ(ShareQQCommand command)
        {
            // Replaces any Sender already on the command.
            command.Sender = ShareMain;
            ShareMain.ShareQQ.OnNext(command);
        }
        
        public virtual void ExecuteShareWX(ShareWXCommand command)
        {
            command.Sender = ShareMain;
            ShareMain.ShareWX.OnNext(command);
        }
        
        public virtual void ExecuteShareWEIBO(ShareWEIBOCommand command)
        {
            command.Sender = ShareMain;
            ShareMain.ShareWEIBO.OnNext(command);
        }
        
        public virtual void ExecuteShareWXFriend(ShareWXFriendCommand command)
        {
            command.Sender = ShareMain;
            ShareMain.ShareWXFriend.OnNext(command);
        }
        
        public virtual void ExecutePop(PopCommand command)
        {
            command.Sender = ShareMain;
            ShareMain.Pop.OnNext(command);
        }
        
        public virtual void ExecuteBackBtn(BackBtnCommand command)
        {
            command.Sender = ShareMain;
            ShareMain.BackBtn.OnNext(command);
        }
    }
}
