/*
 * Answers three explore request events by calling ExploreEventService and publishing the matching
 * receive event. Loaded first creates the view model named "Singleton". It then ties each
 * subscription to that view model with DisposeWith, so disposing it in Dispose also ends the
 * subscriptions. Each handler publishes only when the service result passes its check; otherwise
 * the request ends without any event.
 */
using System;
using System.Threading.Tasks;
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using UniRx;
namespace TaldeTec
{
    public class ExploreARController : ExploreARControllerBase
    {
        public ExploreARViewModel SingletonVM { get; private set; }

        [Inject]
        public ExploreEventService ExploreEventService;

        public override void InitializeExploreAR(ExploreARViewModel viewModel)
        {
            base.InitializeExploreAR(viewModel);
        }


        public override void Loaded()
        {
            base.Loaded();
            // Must come before the subscriptions below, because DisposeWith needs SingletonVM to
            // exist.
            SingletonVM = (ExploreARViewModel)Create("Singleton");
            // Subscribe takes a plain action, so each async lambda runs fire-and-forget, and a new
            // event does not wait for an earlier request to finish.
            this.OnEvent<ExploreRoleDialogItemsEvent_Send>().Subscribe(async p => await GetRoleDialog(p)).DisposeWith(SingletonVM);
            this.OnEvent<ExploreCompleteEvent_Send>().Subscribe(async p => await SetExploreComplete(p)).DisposeWith(SingletonVM);
            this.OnEvent<ExploreHistoryEvent_Send>().Subscribe(async p => await GetHistoryInfo(p)).DisposeWith(SingletonVM);
        }
        
        public override void Dispose()
        {
            base.Dispose();
            SingletonVM.Dispose();
        }
        
        public override void IdChange(ExploreARViewModel viewModel)
        {
            base.IdChange(viewModel);
        }

        private async Task GetRoleDialog(ExploreRoleDialogItemsEvent_Send args)
        {
            var exploreId = args.ExploreId;
            var roleDialogItem = await ExploreEventService.GetExploreRoleDialogByExploreId(exploreId);
            // The service gives null when the dialog list could not be fetched, so no receive
            // event is published then.
            if (roleDialogItem == null)
                return;
            this.Publish(new ExploreRoleDialogItemsEvent_Receive() { RoleDialogItems = roleDialogItem });
        }

        private async Task SetExploreComplete(ExploreCompleteEvent_Send args)
        {
            var exploreId = args.ExploreId;
            var rst = await ExploreEventService.CompleteExplore(exploreId);
            // rst is the response status; the refresh event carries no data and is published only
            // on success.
            if (rst)
            {
                this.Publish(new RreshMapPointInfoEvent_Receive());
            }
            
        }

        private async Task GetHistoryInfo(ExploreHistoryEvent_Send args)
        {
            var exploreId = args.ExploreId;
            var historyItemResult = await ExploreEventService.GetExploreHistoryByExploreId(exploreId);
            // Only data is checked here, not the status flag of the result.
            if (historyItemResult.data == null)
                return;
            this.Publish(new ExploreHistoryEvent_Receive(){HistoryItem = historyItemResult.data as ExploreHistoryDto});
        }
    }
}
