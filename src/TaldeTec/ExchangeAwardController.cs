/*
 * Handles the add-user-award command by asking UserAwardServices to add the award and announcing
 * the outcome through two published events.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using System;
    using uFrame.Attributes;
    using uFrame.IOC;
    using uFrame.Kernel;
    using Assets.Code.Grade.Services;
    using UniRx;
    using UnityEngine;

    public class ExchangeAwardController : ExchangeAwardControllerBase
    {

        [Inject]
        public UserAwardServices UserAwardServices;



        public override void InitializeExchangeAward(ExchangeAwardViewModel viewModel)
        {
            base.InitializeExchangeAward(viewModel);
       
        }
        
        public override async void AddUserAward(ExchangeAwardViewModel viewModel) {
            base.AddUserAward(viewModel);
            var addUserAwardEvent = new AddUserAwardEvent();
            Debugger.Log(viewModel.AwardId);
            // Both events are published only after this request finishes. AddUserAwardEvent
            // carries the success flag, and ExchangeAwardEvent follows whether or not the request
            // succeeded.
            bool isSucceed = await UserAwardServices.AddUserAward(viewModel.AwardId);
            addUserAwardEvent.isSucceed = isSucceed;
            Publish(addUserAwardEvent);
            Publish(new ExchangeAwardEvent());
        }
    }
}
