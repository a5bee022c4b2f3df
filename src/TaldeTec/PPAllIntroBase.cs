/*
 * View component that reads the PublicPlaceDetailInfoViewModel from its View and emits IdChange or
 * BackBtn commands on that view model's command streams. Calls without arguments build a new
 * command each time. The overloads stamp the view model as Sender on the command they are given,
 * replacing any earlier Sender.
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
    public class PPAllIntroBase : ViewComponent
    {
        
        public virtual PublicPlaceDetailInfoViewModel PublicPlaceDetailInfo
        {
            get
            {
                // An explicit cast: a mismatched view model type throws, and an unbound View gives
                // null.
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
