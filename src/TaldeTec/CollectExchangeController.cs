/*
 * Loads collect-exchange entries from CollectExchangeService into the view model captured at
 * initialization, and handles the exchange command. RefreshDataAsync records the show-all flag and
 * rebuilds CollectItems through Refresh. Refresh maps each returned entry to a
 * CollectItemViewModel with CreateCollectItem and then raises IsRefreshView. ExChangeItem asks the
 * service to exchange an item. On success it posts a "refreshMineAward" notification, shows a
 * toast and reloads with the last recorded flag, so the list reflects the new state.
 */
using FensaBex.Common;
using System;
using System.Threading.Tasks;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec
{
    public class CollectExchangeController : CollectExchangeControllerBase
    {
        [Inject]
        public CollectExchangeService CollectExchangeService { get; set; }

        [Inject]
        public RouteService RouteService { get; set; }


        /// <summary>
        /// Last flag passed to RefreshDataAsync, starting as false. ExChangeItem reuses it so the
        /// reload after an exchange keeps the same filter.
        /// </summary>
        private bool _isShowAll;

        /// <summary>
        /// Set in InitializeCollectExchange. If several view models are initialized,
        /// RefreshDataAsync refreshes the last one, and before any initialization this is null.
        /// </summary>
        private CollectExchangeViewModel _viewModel;

        public override void InitializeCollectExchange(CollectExchangeViewModel viewModel)
        {
            base.InitializeCollectExchange(viewModel);
            _viewModel = viewModel;
        }
        public async Task RefreshDataAsync(bool showAll)
        {
            _isShowAll = showAll;
            await Refresh(_viewModel, _isShowAll);
        }

        /// <summary>
        /// The flag goes straight to GetCollectExchanges. When the service returns null, the
        /// existing items and route name are left as they were, but IsRefreshView is still set so
        /// the view redraws.
        /// </summary>
        private async Task Refresh(CollectExchangeViewModel viewModel, bool isHot = true)
        {
            var collects = await CollectExchangeService.GetCollectExchanges(isHot);

            if (collects != null)
            {
                viewModel.RouteName = await RouteService.GetMainRouteName();
                // Cleared only after a non-null fetch, so a null result never empties the list.
                // Null entries are skipped, so CollectItems can be shorter than the result.
                viewModel.CollectItems.Clear();
                for (var i = 0; i < collects.Count; i++)
                {
                    var collect = collects[i];
                    if (collect != null)
                    {
                        viewModel.CollectItems.Add(CreateCollectItem(null, collect));
                    }
                }
            }
            viewModel.IsRefreshView = true;
        }

        /// <summary>
        /// The base handler calls this without awaiting, so the caller moves on before the exchange
        /// finishes. The base call runs first, then the service result chooses between the success
        /// and failure toasts.
        /// </summary>
        public override async void ExChangeItem(CollectExchangeViewModel viewModel, int arg)
        {
            base.ExChangeItem(viewModel, arg);
            var isSucceed = await CollectExchangeService.ExchangeItem(arg);
            if (isSucceed)
            {
                CoreMgr.Instance.PostNotification("refreshMineAward");
                TipManager.Instance.Toast(GeneralText.ExchangeSucceedString);
                await RefreshDataAsync(_isShowAll);
            }
            else
            {
                TipManager.Instance.Toast(GeneralText.ExchangeFailString);
            }
        }

        /// <summary>
        /// Fills a fresh view model when vm is null, as the only call here does. The exchange
        /// reward is built only when award is present, and IsExchange is true only for state IsGot.
        /// </summary>
        private CollectItemViewModel CreateCollectItem(CollectItemViewModel vm, CollectExchangeResultDto c)
        {
            if (vm == null)
                vm = this.CreateViewModel<CollectItemViewModel>();
            //兑换奖励（如果兑换了，就是空）
            var item = c.award;
            if (item != null)
            {
                vm.ExchangeItem = this.CreateViewModel<ExchangeItemViewModel>();
                vm.ExchangeItem.Id = item.id;
                vm.ExchangeItem.Name = item.name;
                vm.ExchangeItem.IconName = item.image;
                vm.ExchangeItem.Type = (int)item.type;
                vm.ExchangeItem.IsExchange = c.state == CollectExchangeState.IsGot;
                vm.ExchangeItem.Images.Clear();
                if (item.desc != null)
                {
                    for (int i = 0; i < item.desc.Length; i++)
                    {
                        vm.ExchangeItem.Images.Add(item.desc[i]);
                    }
                }
            }

            vm.CollectState = (int)c.state;
            vm.MaterialType = 0;
            vm.CollectExchangeId = c.id;

            // Materials are cleared only when figures is present; otherwise whatever the list
            // already holds stays.
            if (c.figures != null)
            {
                vm.Materials.Clear();
                for (var j = 0; j < c.figures.Count; j++)
                {
                    var material = c.figures[j];
                    if (material != null)
                    {
                        var mater = this.CreateViewModel<CollectMaterialViewModel>();
                        mater.Id = material.id;
                        mater.IsGot = material.is_obtain;
                        mater.ExploreId = material.explore_id;
                        mater.IconName = material.figure_picture;
                        // Each material counts as one: an obtained one shows "1/1", any other
                        // "0/1".
                        mater.Num = string.Format("{0}/1", (mater.IsGot == true ? 1 : 0));
                        vm.Materials.Add(mater);
                    }
                }
            }
            return vm;
        }
    }
}
