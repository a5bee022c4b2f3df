/*
 * Wraps REST calls for figures, set meals, explore roles and awards, each an async method that
 * awaits RestService and unwraps the response. Most /figure calls read a RestResult whose status
 * flags success and whose data holds the payload, though some return data without checking status.
 * GetFigures caches the full figure list in a private field, and SetLocalFigureCheck edits that
 * cache in place. Setup stores the service in a static Instance so code without injection can
 * reach it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using uFrame.Kernel;
using uFrame.IOC;

namespace TaldeTec
{
    public class FigureService:SystemService
    {
        /// <summary>
        /// Injected by the container; every network method goes through it, so it must be set
        /// before any of them is called.
        /// </summary>
        [Inject]
        public RestService RestService { get; set; }

        [Inject]
        public RouteService RouteService { get; set; }

        /// <summary>
        /// Cached result of /figure/get-all-figures; null until a fetch succeeds.
        /// </summary>
        private List<FigureResultDto> _allFigure;

        /// <summary>
        /// Assigned in Setup; null before Setup runs, and a later Setup on another instance
        /// replaces it.
        /// </summary>
        public static FigureService Instance;

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        /// <summary>
        /// 取得角色名稱及顯示狀態
        /// </summary>
        /// <returns></returns>
        public async Task<List<ExploreRoleDisplayDto>> GetRoleDisplay()
        {
            // Unlike the /figure calls, this path uses RestService.Get and reads the payload from
            // Result with no status check.
            var r = await RestService.Get<List<ExploreRoleDisplayDto>>("/services/app/ExploreEvent/GetAllExploreRoleDisplay");
            return r.Result;
        }

        /// <summary>
        /// 取得有圖卡的角色名稱
        /// </summary>
        /// <returns></returns>
        public async Task<List<ExploreRoleDisplayDto>> GetExploreHave()
        {
            var r = await RestService.Get<List<ExploreRoleDisplayDto>>("/services/app/ExploreEvent/GetExploreHave");
            return r.Result;
        }

        /// <summary>
        /// <para>取特物收集是否達成</para>
        /// </summary>
        public async Task<bool> GetIsAcquire(int figureId)
        {
            // For figureId 12 the request path is /figure/get-is-acquire?figure_id=12.
            string uri = string.Format("/figure/get-is-acquire?figure_id={0}", figureId);
            RestResult<BoolDto> result = await RestService.HttpGet<BoolDto>(uri);
            // A failed request or a response without data counts as not acquired.
            if (result == null || !result.status || result.data == null)
                return false;
            return result.data.result;
        }

        /// <summary>
        /// Marks every cached entry with this id as obtained without contacting the server; does
        /// nothing before GetFigures has filled the cache.
        /// </summary>
        public void SetLocalFigureCheck(int figureId)
        {
            if (_allFigure == null)
                return;

            for (int i = 0; i < _allFigure.Count; i++)
            {
                if (_allFigure[i].id == figureId)
                {
                    _allFigure[i].is_obtain = true;
                }
            }
        }

        public FigureResultDto GetLocalFigure(int id)
        {
            return null;
        }

        public async Task<FigureResultDto> GetFigureInfo(int id)
        {
            var r = await RestService.HttpGet<FigureResultDto>(string.Format("/figure/get-figure-info?figure_id={0}", id));

            // Returns the payload only when status reports success and null otherwise, so callers
            // must handle a null figure.
            if (r.status)
                return r.data;
            else
                return null;
        }

        public async Task<FigureResultDto> GetRouteFigures(int routeId)
        {
            var r = await RestService.HttpGet<FigureResultDto>(string.Format("/figure/get-route-figures?route_id={0}", routeId));

            if (r.status)
                return r.data;
            else
                return null;
        }

        public async Task<List<FigureResultDto>> GetFigures(bool restState = false)
        {
            // Fetches when nothing is cached or restState is true: the first call requests, a
            // second returns the cached list with no request, and GetFigures(true) requests again.
            // A failed request keeps the previous list, which is null if none was ever stored.
            if (_allFigure == null || restState)
            {
                var r = await RestService.HttpGet<List<FigureResultDto>>("/figure/get-all-figures");

                if (r.status)
                    _allFigure = r.data;
            }

            return _allFigure;
        }

        public async Task<FigureSetmealDetailResultDto> GetSetMeal(CollectionType type, int setmealId)
        {
            string uri = "/figure/figure-package-info";
            Dictionary<string, string> p = new Dictionary<string, string>();
            // The collection type picks the query key: IsLandCollection with id 7 sends
            // package_id=7, JourneyCollection sends user_travel_package_id=7, and any other type
            // leaves the dictionary empty so no id is sent.
            switch (type)
            {
                case CollectionType.IsLandCollection:
                    p = new Dictionary<string, string>
                        {
                            {"package_id", setmealId.ToString()}
                        };
                    break;
                case CollectionType.JourneyCollection:
                    p = new Dictionary<string, string>
                        {
                            {"user_travel_package_id", setmealId.ToString()}
                        };
                    break;
            }

            // The data is returned without a status check.
            RestResult<FigureSetmealDetailResultDto> r = await RestService.HttpGet<FigureSetmealDetailResultDto>(uri, p);
            return r.data;
        }

        public async Task<PackageAward> SetSetmealProcessComplete(int packageAwardId)
        {
            string uri = string.Format("/figure/package-award-info?package_award_id={0}", packageAwardId);
            var r = await RestService.HttpGet<PackageAward>(uri);
            // The null-conditional yields null when no result object comes back.
            return r?.data;
        }

        public async Task<bool> SetFigureCheck(int figureId)
        {
            Dictionary<string, string> p = new Dictionary<string, string>
            {
                {"figure_id", figureId.ToString()},
            };

            var r = await RestService.HttpPost<BoolDto>("/figure/set-figure-check", p);

            // Only a successful post publishes RefreshPathKnapsackEvent; the cached list is left
            // untouched here, and SetLocalFigureCheck updates it separately.
            if (r.status)
                Publish(new RefreshPathKnapsackEvent());

            return r.status;
        }

        public async Task<List<FigureResultDto>> GetFigureByExploreId(int exploreId)
        {
            // Awaited only to make sure the figure cache is loaded; its return value is discarded.
            await GetFigures();

            Dictionary<string, string> p = new Dictionary<string, string>
            {
                {"explore_id", exploreId.ToString()},
            };

            var r = await RestService.HttpGet<List<FigureResultDto>>("/figure/get-figure-by-explore",p);

            if (r.status)
            {
                return r.data;
            }
            
            return null;
        }

        public async Task<List<ExplorePersonDto>> GetExplorePersons()
        {
            var r = await RestService.HttpGet<List<ExplorePersonDto>>("/figure/get-explore-persons");
            return r?.data;
        }

        public async Task<int> GetSetMealIdByFigureId(int figureId)
        {
            await GetFigures();

            string uri = string.Format("/figure/get-package-id?figure_id={0}", figureId);
            RestResult<SetmealIdDto> r = await RestService.HttpGet<SetmealIdDto>(uri);
            // Returns the package id taken from the result field of the response data.
            return r.data.result;
        }

        public async Task<List<FigureSetmealResultDto>> GetAllSetMeal()
        {
            RestResult<List<FigureSetmealResultDto>> r = await RestService.HttpGet<List<FigureSetmealResultDto>>("/figure/figure-packages");
            return r.data;
        }

        public async Task<List<UserFigureTypeSumDto>> GetFigureTypeSum()
        {
            RestResult<List<UserFigureTypeSumDto>> result = await RestService.HttpGet<List<UserFigureTypeSumDto>>("/figure/user-figure-nums");
            return result.data;
        }
    }
}
