/*
 * Forwards button actions to the ShareMainViewModel of the owning view by publishing the matching
 * command on it. Each action has two forms: one builds a fresh command, and the other takes the
 * caller's command and overwrites its Sender before publishing.
 * ShareMainControllerBase.InitializeShareMain assigns each of these commands an Action, which is
 * how a published command reaches the controller's handler.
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
    public class DownLoadIconBase : uFrame.MVVM.Views.ViewComponent
    {
        /// <summary>
        /// Read from the owning view on every call. It throws if that view holds a model of another
        /// type.
        /// </summary>
        public virtual ShareMainViewModel ShareMain
        {
            get { return (ShareMainViewModel)View.ViewModelObject; }
        }

        public virtual void ExecuteShareQQ()
        {
            // Sender is set to the view model because the controller's handler reads it to decide
            // which model to act on.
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
            ShareMain.Pop.OnNext(new PopCommand() {Sender = ShareMain});
        }
        
        public virtual void ExecuteBackBtn()
        {
            ShareMain.BackBtn.OnNext(new BackBtnCommand() {Sender = ShareMain});
        }
        
        public virtual void ExecuteShareQQ(ShareQQCommand command)
        {
            // Any Sender the caller already set is replaced, so the handler always receives this
            // view's model.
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
