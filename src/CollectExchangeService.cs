/*
 * Wraps the exchange endpoints of the injected REST service and reduces each response to its
 * payload, a bool or null. Only the list call needs the route service: it awaits the main-page
 * route id first and puts it into the query string.
 */
using FensaBex.Common;
using Newtonsoft.Json;
using TaldeTec;
using System.Collections.Generic;
using System.Threading.Tasks;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;

public class CollectExchangeService : SystemService
{
    #region 注入

    [Inject] public RestService RestService { get; set; }

    [Inject] public RouteService RouteService { get; set; }

    #endregion

    public async Task<List<CollectExchangeResultDto>> GetCollectExchanges(bool isHot = true)
    {
        var routeId = await RouteService.GetMainpageRouteId();
        // Interpolating the bool gives "True" or "False", so the query reads, for example,
        // route_id=7&is_hot=True.
        var url = $"/exchange/exchange-list?route_id={routeId}&is_hot={isHot}";
        var data = await RestService.HttpGet<List<CollectExchangeResultDto>>(url, null, false);
        if (data.status)
        {
            return data.data;
        }

        return null;
    }

    public async Task<bool> ExchangeItem(int collectExchangeId)
    {
        var url = $"/exchange/set-exchange?exchange_id={collectExchangeId}";
        var data = await RestService.HttpPost<BoolDto>(url, null, false);
        // False unless status is set, data is present and its result flag is true, so a failed
        // request and a refused exchange look the same.
        return data.status && data.data != null && data.data.result;
    }

    public async Task<ItemResultDto> GetItem(int itemId)
    {
        var url = $"/exchange/get-exchange-award?award_id={itemId}";
        var data = await RestService.HttpGet<ItemResultDto>(url, null, true);
        return data.status ? data.data : null;
    }

    public async Task<List<GiftRewardItemDto>> GetFirstChargeGiftBagRewards()
    {
        var restResult = await RestService.Get<List<GiftRewardItemDto>>("/services/app/UserExchangeItem/GetGiftBagRewards?giftBagType=0", null);
        return restResult.Result;
    }

    public async Task<bool> GetFirstChargeGiftBag()
    {
        var restResult = await RestService.Get<bool>("/services/app/UserExchangeItem/GetGiftBag?giftBagType=0", null);
        return restResult.Result;
    }
}
