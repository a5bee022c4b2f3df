/*
 * Fetches route, explore, help and related data from the backend through the injected RestService,
 * and caches some of it in memory so repeated lookups can skip requests. The route list is cached
 * once in _routes and indexed by id in _routeMap. Explores are cached per route in
 * routeExploreResultListMap and indexed by id in exploreResultMap; later calls for the same route
 * only refresh is_complete flags. The main route id lives in SettingService.MainRouteId, which
 * Setup and each SetRouteIdDefaultEvent reset to 1, and which GetMainpageRouteId and SetMainRoute
 * overwrite.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Debug = UnityEngine.Debug;
using UnityEngine;
using UnityEngine.UI;
using TaldeTec;
using uFrame.MVVM;
using UniRx;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.Services;
using Task = System.Threading.Tasks.Task;

namespace TaldeTec
{
    public class RouteService : SystemService
    {
        [Inject]
        public RestService RestService { get; set; }

        /// <summary>
        /// Holds MainRouteId, which several methods below read and overwrite.
        /// </summary>
        [Inject]
        public SettingService SettingService;

        /// <summary>
        /// Keyed by route id; filled only by GetRoute and never cleared.
        /// </summary>
        private readonly Dictionary<int, RouteResultDto> _routeMap = new Dictionary<int, RouteResultDto>();
        /// <summary>
        /// Keyed by explore id across every route fetched so far. An explore that is already
        /// present keeps its first DTO, and that DTO's is_complete is later updated in place.
        /// </summary>
        private readonly Dictionary<int, ExploreDto> exploreResultMap = new Dictionary<int, ExploreDto>();
        /// <summary>
        /// Maps a route id to the explore list first returned for it. For an explore first seen in
        /// that route, the list entry and the exploreResultMap entry are the same object, so
        /// is_complete updates made through the map also show in the list.
        /// </summary>
        private readonly Dictionary<int, List<ExploreDto>> routeExploreResultListMap =
            new Dictionary<int, List<ExploreDto>>();
        /// <summary>
        /// Assigned on each Setup, so it refers to the most recently set-up instance and is null
        /// before any setup.
        /// </summary>
        public static RouteService Instance;
        /// <summary>
        /// Fallback main route id, and the default route for GetPlayIntroductionChart.
        /// </summary>
        private const int DefualtRouteId = 1;
        /// <summary>
        /// MainRouteId is reset to DefualtRouteId immediately and again on each
        /// SetRouteIdDefaultEvent, so any id stored before setup is overwritten.
        /// </summary>
        public override void Setup()
        {
            base.Setup();
            Instance = this;
            this.OnEvent<SetRouteIdDefaultEvent>().Subscribe(p =>
            {
                SetRouteDetfault();
            });
            SetRouteDetfault();
        }

        #region Route

        /// <summary>
        /// Null until a GetRoute request succeeds; after a failed request it stays null, so the
        /// next call tries again.
        /// </summary>
        private List<RouteResultDto> _routes;
        
        public async Task<List<RouteResultDto>> GetRoute()
        {
            // Calls that arrive before the first request completes each send their own request;
            // the ContainsKey check below keeps the resulting duplicates out of _routeMap.
            if (_routes == null)
            {
                var data = await RestService.HttpGet<List<RouteResultDto>>("/route/get-all-routes", null);

                if (data.status)
                {
                    _routes = data.data;
                    // If the list holds duplicate ids, the first DTO wins in _routeMap, while
                    // _routes keeps every entry.
                    for (int i = 0; i <_routes.Count; i++)
                    {
                        if (!_routeMap.ContainsKey(_routes[i].id))
                        {
                            _routeMap.Add(_routes[i].id, _routes[i]);
                        }
                    }
                }
               
            }
            // Returns null when no request has yet succeeded.
            return _routes; 
        }

        public async Task<RouteResultDto> GetRouteById(int routeId)
        {
            // Awaited only to fill _routeMap. The result is null for an unknown id or when the
            // route list could not be loaded.
            await GetRoute();
            return _routeMap.ContainsKey(routeId) ? _routeMap[routeId]: null;
        }
        public async Task<PlayIntroductionChartDto> GetPlayIntroductionChart(int routeId = DefualtRouteId)
        {
            // Example: GetPlayIntroductionChart() with no argument requests
            // "/route/get-play-intro-images?route_id=1". A failed status returns null.
            var url = $"/route/get-play-intro-images?route_id={routeId}";
            var result= await RestService.HttpGet<PlayIntroductionChartDto>(url, null);
            if (result.status)
            {
                return result.data;
            }
            return null;
        }
        //帮助地图数据
        public async Task<PlayIntroductionChartDto> GetHelpAtlas()
        {
            // Same request shape as GetPlayIntroductionChart but without a route parameter; a
            // failed status returns null.
            var url = $"/scenic-area/get-help-atlas";
            var result = await RestService.HttpGet<PlayIntroductionChartDto>(url, null);
            if (result.status)
            {
                return result.data;
            }
            return null;
        }

        /// <summary>
        /// 获得主路线名
        /// </summary>
        /// <returns></returns>
        public async Task<string> GetMainRouteName()
        {
            // The null-conditional operator turns a failed lookup into a null name instead of an
            // exception.
            return (await GetMainRoute())?.name;
        }
        public async Task<RouteResultDto> GetMainRoute()
        {
            // Not cached: unlike GetRoute, each call goes to the server.
            var result = await RestService.HttpGet<RouteResultDto>("/route/get-default-route",null,true);
            if (!result.status)
            {
                return null;
            }
            return result.data;
        }

        public async Task<int> GetMainpageRouteId()
        {
            // Visitors get the locally stored id without any request.
            if (VisitorService.Instance.IsVisitor(false))
            {
                return SettingService.MainRouteId;
            }
            else
            {
                var data = await RestService.HttpGet<RouteResultDto>("/route/get-default-route",null,true);
                // A reply with status true and id -1 is handled like a failed reply. Example: the
                // server returns id 7, so MainRouteId becomes 7 and 7 is returned.
                if (data.status && data.data.id != -1)
                {
                    SettingService.MainRouteId = data.data.id;
                    return data.data.id;
                }
                else
                {
                    // Example: the request fails while MainRouteId is 0, so it becomes 1 and 1 is
                    // returned; a stored 4 would be returned unchanged.
                    if (SettingService.MainRouteId == 0)
                    {
                        SettingService.MainRouteId = DefualtRouteId;
                    }
                    return SettingService.MainRouteId;
                }
            }
        }

        /// <summary>
        /// Makes no request; it returns whatever Setup, the reset event, GetMainpageRouteId or
        /// SetMainRoute last stored.
        /// </summary>
        public int GetLocalMainRouteId()
        {
            return SettingService.MainRouteId;
        }
        private void SetRouteDetfault()
        {
            SettingService.MainRouteId = DefualtRouteId;
        }

        public async Task<bool> SetMainRoute(int routeId)
        {
            // The response is not inspected: MainRouteId is set and true returned whenever Post
            // completes without throwing.
            var result = await RestService.Post<Task>("/services/app/Route/SetMainpageRouteIdAsync?routeId=" + routeId,null);
            SettingService.MainRouteId = routeId;
            return true;
        }

        public async Task<List<ExploreDto>> GetAllExplore()
        {
            var data = await RestService.HttpGet<List<ExploreDto>>("/explore/get-exploress", null);
            // Overwrites allExplore on every call, without checking the reply's status.
            allExplore = data.data;
          
            return allExplore;
        }

        public async Task<ExploreDto> GetExploreById(int exploreId)
        {
            // Uncached, unlike GetLocalExploreById.
            var data = await RestService.HttpGet<ExploreDto>($"/explore/get-explore-info?explore_id={exploreId}", null);
            return data.data;
        }
        public async Task<ExploreDto> GetLocalExploreById(int exploreId)
        {
            // On a cache miss, only the main route's explores are loaded, which may also send a
            // request for the main route id. An explore from another route stays null. Example: id
            // 12 is uncached and the main route is 1, so route 1's explores are fetched; if 12 is
            // not among them, null is returned.
            if (!exploreResultMap.ContainsKey(exploreId))
            {
                var routeId = await GetMainpageRouteId();
                await GetRouteExploreByRouteId(routeId);
            }

            return exploreResultMap.ContainsKey(exploreId)? exploreResultMap[exploreId]:null;
        }

        public async  Task<string> GetExploreName(int exploreId)
        {
            var explore = await GetLocalExploreById(exploreId);
            // Null when the explore cannot be found.
            return explore?.name;
        }

        private List<ExploreDto> allExplore;

        /// <summary>
        /// The first call for a route fetches and caches its explore list. Later calls fetch only
        /// completion states, patch is_complete on the cached DTOs, and return the cached list.
        /// </summary>
        public async Task<List<ExploreDto>> GetRouteExploreByRouteId(int routeId)
        {
            var sendDic = new Dictionary<string, string>();
            sendDic.Add("route_id", routeId.ToString());
            // sendDic is built before the branch because both requests send route_id.
            if (!routeExploreResultListMap.ContainsKey(routeId))
            {
                var data = await RestService.HttpGet<List<ExploreDto>>("/route/get-explores", sendDic);
              
                if (data.status)
                {
                    for (int i = 0; i < data.data.Count; i++)
                    {
                        if (!exploreResultMap.ContainsKey(data.data[i].id))
                        {
                            exploreResultMap.Add(data.data[i].id, data.data[i]);
                        }
                    }
                    // Checked again after the await, since another call for the same route may
                    // have stored a list in the meantime, and Dictionary.Add throws on a duplicate
                    // key.
                    if (!routeExploreResultListMap.ContainsKey(routeId))
                    {
                        routeExploreResultListMap.Add(routeId, data.data);
                    }
                }

            }
            else
            {
                var dataState = await RestService.HttpGet<List<ExploreStateDto>>("/route/get-explores-state", sendDic);
                if (dataState.status)
                {
                    for (int i = 0; i < dataState.data.Count; i++)
                    {
                        var exploreState = dataState.data[i];
                        // States for explores that are not in the map are ignored.
                        if (exploreResultMap.ContainsKey(exploreState.explore_id))
                        {
                            exploreResultMap[exploreState.explore_id].is_complete = exploreState.is_complete;
                        }
                    }
                }
            }

            // Null when the first fetch for this route failed; nothing is cached then, so the next
            // call fetches again.
            return routeExploreResultListMap.ContainsKey(routeId) ? routeExploreResultListMap[routeId] : null;
        }
        /// <summary>
        /// Null until a request succeeds; after a failed request the next call retries.
        /// </summary>
        private List<RouteExploreTogetherDto> _routeExploreTogethers;

        public async Task<List<RouteExploreTogetherDto>> GetRouteExploreTogether()
        {
            if (_routeExploreTogethers == null)
            {
                var data = await RestService.HttpGet<List<RouteExploreTogetherDto>>("/route/get-route-explore-together", null);
                if (data.status)
                {
                    _routeExploreTogethers = data.data;
                }
            }
            return _routeExploreTogethers;
        }

        public async Task<List<ExploreStateDto>> GetRouteExploreStates(int routeId)
        {
            var sendDic = new Dictionary<string, string>();
            sendDic.Add("routeId", routeId.ToString());
            // Unlike the HttpGet-based methods, this one and GetRouteExploresState use
            // RestService.Get and return Result without checking Success.
            var data = await RestService.Get<List<ExploreStateDto>>("/services/app/Route/GetExploresState", sendDic);
            return data.Result;
        }
        public async Task<RouteExploreStatesDto> GetRouteExploresState(int routeId)
        {
            var sendDic = new Dictionary<string, string>();
            sendDic.Add("routeId", routeId.ToString());
            var data = await RestService.Get<RouteExploreStatesDto>("/services/app/Route/GetRouteExploresState", sendDic);
            return data.Result;
        }
        public async Task<List<RouteExploresSimpleDto>> GetAllRouteExploreStates()
        {
            var data = await RestService.HttpGet< List < RouteExploresSimpleDto >> ("/route/get-all-route-explore-state", null);
            return data.data;
        }

        public async Task<int> GetRouteIdByExploreId(int exploreId)
        {
            var result = await RestService.HttpGet<RouteIdByExplore>($"/route/get-route-id-by-explore?explore_id={exploreId}",null,true);
            return result.data.result;
        }

        public static bool IsBox(ExploreDto exploreDto)
        {
            // Throws on a null DTO; IsRole below accepts the History and Personal types.
            return exploreDto.type == ExploreType.LuckBox;
        }
        public static bool IsRole(ExploreDto exploreDto)
        {
            return exploreDto.type == ExploreType.History || exploreDto.type == ExploreType.Personal;
        }
        #endregion

        #region 酒店流线
        public async Task<List<MoveRouteDto>> GetMoveRoute()
        {
            var data = await RestService.HttpGet<List<MoveRouteDto>>("/route/move-routes", null);
            // A failed status returns null.
            if (data.status)
            {
                return data.data;
            }

            return null;
        }
        public async Task<List<MoveRoutePlacesDto>> GetAllMoveRoutePlaces()
        {
            // move_route_id is fixed at 1 in the query, so only the places of that move route come
            // back.
            var data = await RestService.HttpGet<List<MoveRoutePlacesDto>>("/route/move-route-places?move_route_id=1", null);
            if (data.status)
            {
                return data.data;
            }

            return null;
        }
        #endregion
        #region --曝光下一期解锁

        public async Task<List<int>> GetRoutesBrowse()
        {
            var data = await RestService.Get<List<int>>("/services/app/Route/GetRoutesBrowse",null);
            return data.Result;
        }
        #endregion

        #region --喜欢线路
        public async Task<bool> SetRouteLove(int routeId)
        {
            var sendDic = new Dictionary<string, string>();
            sendDic.Add("routeId", routeId.ToString());
            // Only Success reaches the caller; the bool Result from the server is not used.
            var data = await RestService.Get<bool>("/services/app/Route/SetRouteLove",sendDic);
            return data.Success;
        }
        public async Task<bool> GetIsRouteLove(int routeId)
        {
            var data = await RestService.Get<bool>("/services/app/Route/GetIsRouteLove?routeId=" + routeId,null);
            // True only when the call succeeded and the server answered true.
            return data.Success && data.Result;
        }
        public async Task<int> GetRouteLoveNums(int routeId)
        {
            var data = await RestService.Get<int>("/services/app/Route/GetRouteLoveNum?routeId=" + routeId, null);
            // A failed call maps to 0, the same value as a route with no likes.
            if (!data.Success)
            {
                return 0;
            }
            return data.Result;
        }
        public async Task<int> SetRouteComment(int routeId)
        {
            // Sends the same GetRouteLoveNum request as GetRouteLoveNums and returns the same
            // value.
            var data = await RestService.Get<int>("/services/app/Route/GetRouteLoveNum?routeId=" + routeId, null);
            if (!data.Success)
            {
                return 0;
            }
            return data.Result;
        }
     
        #endregion

        public async Task<ThemeAtlaDto> GetThemeAtlaByRouteId(int routeId)
        {

            var data = await RestService.Get<ThemeAtlaDto>("/services/app/Route/GetThemeAtlaByRouteId?routeId=" + routeId,null);
            // A failed call returns null.
            if (!data.Success)
            {
                return null;
            }
            return data.Result;
        }

        public async Task<List<HelpInfoDto>> GetHelpInfo(int type)
        {
            // Example: type 2 requests "/help/questions?type=2"; a failed status returns null.
            var data = await RestService.HttpGet<List<HelpInfoDto>>("/help/questions?type="+type, null);
            if (!data.status)
            {
                return null;
            }
            return data.data;
        }
        public async Task<List<HelpInfoDto>> GetTravelInfo(int user_line_id)
        {
            // HttpGetByKey takes the path, the key name and the value separately rather than a
            // dictionary; a failed status returns null.
            var data = await RestService.HttpGetByKey<List<HelpInfoDto>>("route/travel-info", "user_line_id", user_line_id.ToString());
            if (!data.status)
            {
                return null;
            }
            return data.data;
        }

    }
}
