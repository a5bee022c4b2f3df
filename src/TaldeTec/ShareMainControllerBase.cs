/*
 * Manages ShareMainViewModel instances for the share screen. Initialize wires each of the model's
 * six commands to a handler and adds the model to the injected manager; disposal removes it. A
 * handler casts the command's Sender to ShareMainViewModel and calls the matching virtual method.
 * These methods are empty here, so a subclass supplies the behaviour.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using UniRx;


namespace TaldeTec
{
    public class  ShareMainControllerBase : uFrame.MVVM.Controller
    {
	    private uFrame.MVVM.ViewModels.IViewModelManager<ShareMainViewModel> _ShareMainViewModelManager;
	    
        /// <summary>
        /// Injected under the name "ShareMain". ShareMainViewModels and the add and remove calls
        /// all go through it, so they throw if nothing was injected.
        /// </summary>
        [Inject("ShareMain")]		
        public uFrame.MVVM.ViewModels.IViewModelManager<ShareMainViewModel> ShareMainViewModelManager { get {  return _ShareMainViewModelManager; } set { _ShareMainViewModelManager = value; } }
        
        public IEnumerable<ShareMainViewModel> ShareMainViewModels
        {
            get { return ShareMainViewModelManager.ViewModels; }
        }	    
	    

        public override void Setup ()
        {
            base.Setup ();
        }

        public override  void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
             base.Initialize(viewModel);
             
             InitializeShareMain((ShareMainViewModel)viewModel);
        }

        public virtual ShareMainViewModel CreateShareMain()
        {
            // Each call gives the new model a fresh GUID string as its identifier.
            return (ShareMainViewModel) Create(System.Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            // Builds a blank model that uses this controller's EventAggregator.
            return new ShareMainViewModel(EventAggregator);
        }        
        
	    
        public virtual void InitializeShareMain(ShareMainViewModel viewModel)
        {
            // Assigning Action is what makes a command published on the model, for example by
            // ShareIconBase, run the handler below.
            viewModel.ShareQQ.Action = ShareQQHandler;
            viewModel.ShareWX.Action = ShareWXHandler;
            viewModel.ShareWEIBO.Action = ShareWEIBOHandler;
            viewModel.ShareWXFriend.Action = ShareWXFriendHandler;
            viewModel.Pop.Action = PopHandler;
            viewModel.BackBtn.Action = BackBtnHandler;
		    // Adding the model to the manager makes it appear in ShareMainViewModels until
		    // DisposingViewModel removes it.
		    ShareMainViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            ShareMainViewModelManager.Remove(viewModel);
        }

        public virtual void ShareQQ(ShareMainViewModel viewModel)
        {
            
        }        
        public virtual void ShareWX(ShareMainViewModel viewModel)
        {
            
        }        
        public virtual void ShareWEIBO(ShareMainViewModel viewModel)
        {
            
        }        
        public virtual void ShareWXFriend(ShareMainViewModel viewModel)
        {
            
        }        
        public virtual void Pop(ShareMainViewModel viewModel)
        {
            
        }        
        public virtual void BackBtn(ShareMainViewModel viewModel)
        {
            
        }        
        public virtual void ShareQQHandler(ShareQQCommand command)
        {
            // The as cast gives null when Sender is not a ShareMainViewModel, and that null is
            // passed on. ShareMainController.Pop, for one, sets appName on it and would then
            // throw.
            ShareQQ(command.Sender as ShareMainViewModel);
        }        
        public virtual void ShareWXHandler(ShareWXCommand command)
        {
            ShareWX(command.Sender as ShareMainViewModel);
        }        
        public virtual void ShareWEIBOHandler(ShareWEIBOCommand command)
        {
            ShareWEIBO(command.Sender as ShareMainViewModel);
        }        
        public virtual void ShareWXFriendHandler(ShareWXFriendCommand command)
        {
            ShareWXFriend(command.Sender as ShareMainViewModel);
        }        
        public virtual void PopHandler(PopCommand command)
        {
            Pop(command.Sender as ShareMainViewModel);
        }        
        public virtual void BackBtnHandler(BackBtnCommand command)
        {
            BackBtn(command.Sender as ShareMainViewModel);
        }
    }
}
