/*
 * Fetches scenic area and scenic spot data through the injected RestService. Two request styles
 * are used. HttpGet writes the query into the path and returns a RestResult. Get takes a query
 * dictionary and returns an AbpRestResult whose Result is passed straight back. The general
 * situation list is the only data kept in memory, and GetGeneralSituationById reads from that same
 * cache.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using uFrame.Kernel;
using uFrame.IOC;
using FensaBex.Common;

namespace TaldeTec
{
    public class ScenicSpotService : SystemService
    {

        /// <summary>
        /// Cache for GetGeneralSituation. It stays null until a call succeeds, and after that it is
        /// returned without another request.
        /// </summary>
        List<GeneralSituationDto> generalSituationDtos;
        #region 实例属性

        [Inject] public RestService RestService { get; set; }

        #endregion


        #region Public Methods
        /// <summary>
        /// Only calls the base setup and prepares nothing, so the cache starts out null.
        /// </summary>
        public override void Setup()
        {
            base.Setup();
        }

        #endregion
        
        /// <summary>
        /// 获取景区信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<ScenicAreaDto> GetScenicAreaDto(int id)
        {
            // Returns the data only when status is true, and null otherwise.
            RestResult<ScenicAreaDto> res = await RestService.HttpGet<ScenicAreaDto>($"/scenic-area/get-scenic-area-info?scenic_id={id}");
            if (res.status)
            {
                return res.data;
            }
            return null;
        }
        
        /// <summary>
        /// 获取景点正文
        /// </summary>
        /// <param name="id">景点的id</param>
        /// <returns></returns>
        public async Task<ScenicSpotDto> GetScene(int id)
        {
            // Query parameters go into a dictionary passed to Get alongside the path, and the id
            // is the only one sent.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("id", id.ToString());
            AbpRestResult<ScenicSpotDto> dao =
                await RestService.Get<ScenicSpotDto>("/ScenicSpot", dic);
            // Result is returned as is, with no status checked here.
            return dao.Result;

        }
        /// <summary>
        /// 获取景点视频列表
        /// </summary>
        /// <param name="id">景点的id</param>
        /// <returns></returns>
        public async Task<List<ScenicSpotVideoDto>> GetVideoData(int id)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("id", id.ToString());
            AbpRestResult<List<ScenicSpotVideoDto>> dao =
                await RestService.Get<List<ScenicSpotVideoDto>>("/ScenicSpot/videos", dic);
            return dao.Result;

        }
        
        //Tickets
        /// <summary>
        /// 获取景点票务信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<List<ScenicSpotTicketDto>> GetTickets(int id)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("id", id.ToString());
            AbpRestResult<List<ScenicSpotTicketDto>> dao =
                await RestService.Get<List<ScenicSpotTicketDto>>("/ScenicSpot/Tickets", dic);
            return dao.Result;
        }

        /// <summary>
        /// 获取推荐的景点
        /// </summary>
        /// <param name="scenicSpotId"></param>
        /// <returns></returns>
        public async Task<List<ScenicSpotPlaceDto>> GetRecommendPlace(int scenicSpotId = 1)
        {
            // res.data is returned without looking at res.status, unlike GetScenicAreaDto.
            RestResult<List<ScenicSpotPlaceDto>> res = await RestService.HttpGet<List<ScenicSpotPlaceDto>>($"/scenic-area/get-recommend-places?scenic_id={scenicSpotId}");
            return res.data;
        }


        /// <summary>
        /// 获取游览景点列表
        /// </summary>
        /// <param name="startIndex"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public async Task<List<ScenicSpotPlaceDto>> GetPlacesByCount(int startIndex, int count)
        {
            // startIndex and count are sent as start_index and get_count, and the data comes back
            // without a status check.
            string url = $"/scenic-area/get-places-by-count?start_index={startIndex}&get_count={count}";
            RestResult<List<ScenicSpotPlaceDto>> res = await RestService.HttpGet<List<ScenicSpotPlaceDto>>(url);
            return res.data;
        }
        
        /// <summary>
        /// 获取概况列表
        /// </summary>
        /// <returns></returns>
        public async Task<List<GeneralSituationDto>> GetGeneralSituation(int scenicId = 1)
        {
            // The cache does not depend on scenicId: once filled for one id, later calls with any
            // id return the same list. A failed call leaves the cache null, so the next call tries
            // again.
            if (generalSituationDtos==null)
            {
                RestResult<List<GeneralSituationDto>> res =
                    await RestService.HttpGet<List<GeneralSituationDto>>($"/scenic-area/get-situations?scenic_id={scenicId}");
                
                if (res.status)
                {
                    generalSituationDtos = res.data;
                }
            }
            
            return generalSituationDtos;
        }

        public async Task<GeneralSituationDto> GetGeneralSituationById(int id)
        {
            // Fills the cache using the default scenic id 1 if it is empty. A lookup for an id
            // that is not in that list returns null.
            await GetGeneralSituation();
            if (generalSituationDtos == null)
            {
                return null;
            }
            // Linear search that returns the first entry with a matching id.
            for (int i = 0; i < generalSituationDtos.Count; i++)
            {
                if (generalSituationDtos[i].id == id)
                {
                    return generalSituationDtos[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 通过城市code获取轮播图
        /// </summary>
        /// <param name="cityCode"></param>
        /// <returns></returns>
        public async Task<List<SlideShowDto>> GetSlideShowsByCityId(string cityCode)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("name", "index");
            dic.Add("city", cityCode);
            RestResult<BannerDto> res = await RestService.HttpGet<BannerDto>(string.Format("/slide/banner", dic));
            if (res.status)
            {
                // Only the items list inside the banner wrapper is returned.
                return res.data.items;
            }
            return null;
        }

    }
}
