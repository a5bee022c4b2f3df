/*
 * Wraps the explore REST endpoints for the rest of the app. Every method awaits RestService and
 * turns a failed status into null or false, except GetExploreHistoryByExploreId, which returns the
 * raw result. The role list, and the role dialogs for each explore id, are kept in memory after
 * the first successful fetch. A failed fetch stores nothing, so the next call tries again. Setup
 * stores the instance in the static Instance field.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;


namespace TaldeTec
{
    public class ExploreEventService : SystemService {
        [Inject]
        public UserService UserService;

        [Inject]
        public SettingService SettingService;

        /// <summary>
        /// Null until Setup has run.
        /// </summary>
        public static ExploreEventService Instance;

        const int DefualtRouteId = 1;

        [Inject]
        public RestService RestService { get; set; }

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }


        /// <summary>
        /// 获取探索值信息
        /// </summary>
        /// <param name="exploreId">探索进度Id</param>
        /// <returns></returns>
        public async Task<ExploreDto> GetExploreById(int exploreId)
        {
            var getAppDto = await RestService.HttpGetByKey<ExploreDto>("/explore/get-explore-info", "explore_id", exploreId.ToString(), false);

            if (!getAppDto.status)
                return null;

            return getAppDto.data;
        }

        /// <summary>
        /// 通知服务器获得探索徽章
        /// </summary>
        /// <param name="exploreId"></param>
        /// <returns></returns>
        public async Task<bool> CompleteExplore(int exploreId)
        {
            // The explore id goes into the query string; only the status of the response is used,
            // and the returned list is ignored.
            var rst =
                await RestService.HttpGet<List<ExploreCompleteEventDto>>(string.Format("/event/explore-event?explore={0}", exploreId), null, false);
            return rst.status;
        }

        /// <summary>
        /// 获得放置物解锁通知
        /// </summary>
        /// <param name="exploreId"></param>
        /// <returns></returns>
        public async Task<bool> PlaceTrigger(int exploreId)
        {
            var rst =
                await RestService.HttpGet<List<ExploreCompleteEventDto>>(string.Format("/event/place-trigger-event?explore={0}", exploreId), null, false);
            return rst.status;
        }

        public async Task<ExploreEventDto> GetExploreEventByExploreId(int exploreId)
        {
            var getResultDto = await RestService.HttpGetByKey<ExploreEventDto>("/explore/get-explore-event", "explore_id",
                exploreId.ToString(), false);
            if (getResultDto.status)
            {
                return getResultDto.data as ExploreEventDto;
            }
                


            return null;
        }

        private List<ExploreRoleDto> _exploreRoles;
        public async Task<List<ExploreRoleDto>> GetRoles()
        {
            // Fetches only while nothing is cached; a failed request leaves the field null, and
            // null is returned.
            if (_exploreRoles == null)
            {
                var getResult = await RestService.HttpGet<List<ExploreRoleDto>>("/explore/get-explore-role-list", null, false);
                if (getResult.status)
                {
                    _exploreRoles = getResult.data;
                }
            }
            
            return _exploreRoles;
        }

        public async Task<ExploreRoleDto> GetRoleByExploreId(int exploreId)
        {
            // Fills the shared role cache; the null check that follows covers a failed fetch.
            if(_exploreRoles == null)
                await GetRoles();

            if (_exploreRoles != null)
            {
                // Linear scan that returns the first role whose explore_id matches; for example,
                // id 3 returns the first entry with explore_id 3, and no match gives null.
                for (int index = 0; index < _exploreRoles.Count; index++)
                {
                    if (_exploreRoles[index].explore_id == exploreId)
                        return _exploreRoles[index];
                }
            }

            return null;
        }

        public async Task<ExploreRoleDto> GetExploreRoleByExploreId(int exploreId)
        {
            var exploreRoleResult = await RestService.HttpGetByKey<ExploreRoleDto>("/explore/get-explore-role-info",
                "explore_id", exploreId.ToString(), false);

            if (exploreRoleResult.status)
                return exploreRoleResult.data as ExploreRoleDto;

            return null;
        }

        /// <summary>
        /// Cache keyed by explore id; entries are never removed, so a dialog list is fetched once
        /// per id for the life of the service.
        /// </summary>
        private Dictionary<int,List<ExploreRoleDialogDto>> _exploreDialogMap = new Dictionary<int, List<ExploreRoleDialogDto>>();
        public async Task<List<ExploreRoleDialogDto>> GetExploreRoleDialogByExploreId(int exploreId)
        {
            if (!_exploreDialogMap.ContainsKey(exploreId))
            {
                var exploreDialogResult = await RestService.HttpGetByKey<List<ExploreRoleDialogDto>>("/explore/get-explore-role-dialog",
                    "explore_id", exploreId.ToString(), false);

                if (exploreDialogResult.status)
                {
                    // Checked again because another call for the same id can add the entry while
                    // this one awaits, and Dictionary.Add throws on a duplicate key.
                    if (!_exploreDialogMap.ContainsKey(exploreId))
                        _exploreDialogMap.Add(exploreId, exploreDialogResult.data as List<ExploreRoleDialogDto>);
                }
            }

            // No entry means the fetch failed, so the caller gets null.
            return !_exploreDialogMap.ContainsKey(exploreId) ? null : _exploreDialogMap[exploreId];
        }

        public async Task<RestResult<ExploreHistoryDto>> GetExploreHistoryByExploreId(int exploreId)
        {
            var historyItemResult = await RestService.HttpGetByKey<ExploreHistoryDto>("/explore/get-explore-history",
                "explore_id", exploreId.ToString(), false);

            // The caller gets the whole result and must check status or data itself.
            return historyItemResult;
        }
    }
}
