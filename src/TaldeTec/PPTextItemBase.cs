/*
 * View component that sends IdChange and BackBtn commands to the PublicPlaceDetailInfoViewModel
 * bound to its View. Without an argument, each method builds a new command. Given a command, it
 * overwrites that command's Sender with the view model and then pushes it, so callers cannot
 * choose a different Sender.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;

namespace TaldeTec
{
    public class PPTextItemBase : ViewComponent
    {
        
        public virtual PublicPlaceDetailInfoViewModel PublicPlaceDetailInfo
        {
            get
            {
                // The cast fails with an exception for any other view model type and yields null
                // if nothing is bound.
                return ((PublicPlaceDetailInfoViewModel)(View.ViewModelObject));
            }
        }

        public virtual void ExecuteIdChange()
        {
            this.PublicPlaceDetailInfo.IdChange.OnNext(new IdChangeCommand() { Sender = this.PublicPlaceDetailInfo });
        }

        public virtual void ExecuteBackBtn()
        {
            this.PublicPlaceDetailInfo.BackBtn.OnNext(new BackBtnCommand() { Sender = this.PublicPlaceDetailInfo });
        }

        public virtual void ExecuteIdChange(IdChangeCommand command)
        {
            command.Sender = this.PublicPlaceDetailInfo;
            this.PublicPlaceDetailInfo.IdChange.OnNext(command);
        }

        public virtual void ExecuteBackBtn(BackBtnCommand command)
        {
            command.Sender = this.PublicPlaceDetailInfo;
            this.PublicPlaceDetailInfo.BackBtn.OnNext(command);
        }
    }
}
