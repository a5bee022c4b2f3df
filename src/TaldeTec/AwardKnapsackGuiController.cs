/*
 * Controls the award knapsack screen. When its view model is initialized the controller stores it
 * and reloads its box items, and it repeats the reload on each login and logout event. The reload
 * goes past the base call only once a view model has been stored, and it clears BoxItems without
 * adding anything.
 */
using System;
using UnityEngine;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.Json;
using uFrame.IOC;
using TaldeTec;

namespace TaldeTec {
    public class AwardKnapsackGuiController : AwardKnapsackGuiControllerBase {
        /// <summary>
        /// Set by InitializeAwardKnapsackGui; login and logout reloads target it, so before
        /// initialization they pass null.
        /// </summary>
        private AwardKnapsackGuiViewModel _awardKnapsackGuiViewModel;
        
        [uFrame.IOC.Inject]
        public AwardService AwardService
        {
            get;
            set;
        }

        [uFrame.IOC.Inject]
        public AssetCacheService ImageCacheService
        {
            get;
            set;
        }

        public override void Setup()
        {
            base.Setup();
            // Subscribes to login and logout so the box list reloads whenever the signed-in user
            // changes.
            this.OnEvent<LoginEvent>().Subscribe(Login);
            this.OnEvent<LogoutEvent>().Subscribe(Logout);
        }

        public override void InitializeAwardKnapsackGui(AwardKnapsackGuiViewModel viewModel)
        {
            base.InitializeAwardKnapsackGui(viewModel);
            _awardKnapsackGuiViewModel = viewModel;
            GetAwardKnapsack(viewModel);
        }

        public override void GetAwardKnapsack(AwardKnapsackGuiViewModel viewModel)
        {
            base.GetAwardKnapsack(viewModel);
            // Stops events that arrive before any view model was stored; base.GetAwardKnapsack has
            // already run by this point.
            if (_awardKnapsackGuiViewModel == null)
            {
                return;
            }
            Debugger.Log("获取奖励背包数据");
            viewModel.BoxItems.Clear();
        }

        /// <summary>
        /// Adds the time of day of dateTime2 to dateTime1 and ignores its date and milliseconds;
        /// for example 08:00 plus a dateTime2 reading 02:30:15 gives 10:30:15, rolling into the
        /// next day past midnight.
        /// </summary>
        private DateTime DateSum(DateTime dateTime1, DateTime dateTime2)
        {
            dateTime1 = dateTime1.AddHours(dateTime2.Hour);
            dateTime1 = dateTime1.AddMinutes(dateTime2.Minute);
            dateTime1 = dateTime1.AddSeconds(dateTime2.Second);
            return dateTime1;
        }

        private void Refresh(RefreshAwardsEvent evt)
        {
            GetAwardKnapsack(_awardKnapsackGuiViewModel);
        }
        
        private void Login(LoginEvent evt)
        {
            GetAwardKnapsack(_awardKnapsackGuiViewModel);
        }
        
        private void Logout(LogoutEvent evt)
        {
            GetAwardKnapsack(_awardKnapsackGuiViewModel);
        }
        
    }
}
