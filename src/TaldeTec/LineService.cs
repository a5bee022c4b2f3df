/*
 * Manages the user's route lines: it fetches lines, line info, map lines, site details and travel
 * info from the server, and tracks which user line is selected. The selected user line id lives in
 * SettingService.ChooseUserLineId, where 0 means no line. ChooseLine and CancleLine write that id,
 * and many requests read it to build their query, so they act on whichever line is selected at
 * call time. GetMyLines and GetChooseLine set the selected line's isChoose flag, and
 * GetCurSiteAndNextSite works out which site plays now and which plays next from a site array.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DG.Tweening.Core;
using UnityEngine;

namespace TaldeTec
{
    public class LineService : uFrame.Kernel.SystemService
    {
        [uFrame.IOC.Inject]
        public RestService RestService { get; set; }

        [uFrame.IOC.Inject]
        public SettingService SettingService { get; set; }

        /// <summary>
        /// True whenever a user line is selected, meaning the stored id is not 0.
        /// </summary>
        public bool HaveRouteLine
        {
            get
            {
                return SettingService.ChooseUserLineId != 0;
            }
        }

        //获得线路
        public async Task<List<LineDto>> GetLines(int packageId)
        {
            var linesData =
                await RestService.HttpGet<List<LineDto>>($"/line/entrance?id={packageId}");
            // Returns data without checking status, so a failed request yields whatever data the
            // result holds.
            return linesData.data;
        }

        //获取线路信息
        public async Task<LineInfoDto> GetLineInfo(int lineId)
        {
            var lineInfoData =
                await RestService.HttpGet<LineInfoDto>($"/line/info?id={lineId}");
            return lineInfoData.data;
        }

        //重置我的线路的选中状态
        public void ResetChooseLine(List<MyLineDto> lines)
        {
            for (var i = 0; i < lines.Count; i++)
            {
                lines[i].isChoose = IsLineChoose(lines[i].user_line_id);
            }
        }

        //获得我的线路
        public async Task<List<MyLineDto>> GetMyLines()
        {
            var myLines = await RestService.HttpGet<List<MyLineDto>>("/line/my-lines");
            // Builds a fresh list, so the caller gets an empty list rather than null when the
            // server returns no data.
            var linse = new List<MyLineDto>();
            if (myLines.data != null)
            {
                var hasChooseLine = false;
                for (var i = 0; i < myLines.data.Count; i++)
                {
                    linse.Add(myLines.data[i]);
                    if (IsLineChoose(myLines.data[i].user_line_id))
                    {
                        hasChooseLine = true;
                        myLines.data[i].isChoose = true;
                    }
                }

                if (!hasChooseLine)
                {
                    CancleLine();
                }
            }
            return linse;
        }

        /// <summary>
        /// Returns the first line whose user_line_id equals the stored selection, marked as chosen,
        /// or null. Unlike GetMyLines, it leaves the selection untouched when nothing matches.
        /// </summary>
        public async Task<MyLineDto> GetChooseLine()
        {
            var myLines = await RestService.HttpGet<List<MyLineDto>>("/line/my-lines");
            if (myLines.data != null)
            {
                var lines = myLines.data;
                for (int i = 0; i < lines.Count; i++)
                {
                    if (IsLineChoose(lines[i].user_line_id))
                    {
                        lines[i].isChoose = true;
                        return lines[i];
                    }
                }
            }

            return null;
        }

        //选择线路
        public void ChooseLine(int lineId)
        {
            SettingService.ChooseUserLineId = lineId;
        }

        //取消线路
        public void CancleLine()
        {
            ChooseLine(0);
        }


        //获得当前选中的线路Id
        public int GetChooseUserLineId()
        {
            return SettingService.ChooseUserLineId;
        }

        public bool IsLineChoose(int lineId)
        {
            return SettingService.ChooseUserLineId == lineId;
        }

        //获得当前线路
        public async Task<MapLine> GetChooseMapLine()
        {
            // With no line selected, returns an empty MapLine without calling the server, so this
            // case yields an object rather than null.
            if (SettingService.ChooseUserLineId == 0)
            {
                Debugger.Log("当前无路线");
                return new MapLine();
            }
            var httpResult =
    await RestService.HttpGet<MapLine>($"/line/map-line?user_line_id={SettingService.ChooseUserLineId}");
            var mapLine = httpResult.status ? httpResult.data : new MapLine();
            return mapLine;
        }

        //获得指定的线路
        public async Task<MapLine> GetMapLine(int id)
        {
            var httpResult =
                await RestService.HttpGet<MapLine>($"/line/map-line?user_line_id={id}");
            var mapLine = httpResult.status ? httpResult.data : new MapLine();
            return mapLine;
        }

        //某一个站点一游完成
        public async Task<SiteCompleteDto> SetSiteComplete(int siteId)
        {
            // The site is reported against the currently selected line id.
            var siteCompleteData =
                await RestService.HttpGet<SiteCompleteDto>($"/line/site-complete?user_line_id={SettingService.ChooseUserLineId}&site_id={siteId}");
            return siteCompleteData.data;
        }

        //切换线路
        public async Task<bool> CutOverLine(int userLineId, int pointId)
        {
            var result =
  await RestService.HttpGet<IntDto>($"/line/my-line-cutover?user_line_id={userLineId}&start_point={pointId}");
            // Stores the new selection whatever the request's status; the returned bool only tells
            // whether the server accepted the switch.
            SettingService.ChooseUserLineId = userLineId;
            return result.status;
        }

        //单个景点详情
        public async Task<LineSiteInfo> GetLineSiteDetail(int id)
        {
            // Parameters go through the dictionary overload. On failure an empty LineSiteInfo is
            // returned instead of null.
            var dic = new Dictionary<string, string>();
            dic.Add("user_line_id", SettingService.ChooseUserLineId.ToString());
            dic.Add("site_id", id.ToString());
            var httpResult =
                await RestService.HttpGet<LineSiteInfo>("/line/site-detail", dic);
            var lineSiteInfo = httpResult.status ? httpResult.data : new LineSiteInfo();
            return lineSiteInfo;
        }

        //获得站点
        public async Task<StationSite[]> GetChooseRouteStation()
        {
            // Reads the selection through SettingService.Instance rather than the injected
            // property.
            var httpResult =
                await RestService.HttpGet<RouteStationDto>($"/line/line-detail?user_line_id={SettingService.Instance.ChooseUserLineId}");
            var routeStationDto = httpResult.status ? httpResult.data : null;
            // Null when the request fails, otherwise the sites array of the response.
            return routeStationDto?.sites;
        }

        //获得站点
        public async Task<RouteStationDto> GetRouteStation(int id)
        {
            var httpResult =
                await RestService.HttpGet<RouteStationDto>($"/line/line-detail?user_line_id={id}");
            var routeStationDto = httpResult.status ? httpResult.data : null;
            return routeStationDto;
        }

        //获得站点周边景区
        public async Task<List<int>> GetRoutePublicSites(int id)
        {
            var sites = new List<int>();
            var httpResult =
                await RestService.HttpGet<RouteStationDto>($"/line/line-detail?user_line_id={id}");
            var routeStationDto = httpResult.status ? httpResult.data : null;
            if (routeStationDto == null) return sites;
            // Flattens the ids of every public place of every site into one list, in site order;
            // duplicates across sites are kept.
            for (int i = 0; i < routeStationDto.sites.Length; i++)
            {
                var publicPlaces = routeStationDto.sites[i].public_places;
                for (int j = 0; j < publicPlaces.Length; j++)
                {
                    sites.Add(publicPlaces[j].id);
                }
            }

            return sites;
        }

        //获得旅游信息
        public async Task<TravelInfoDto> GetTravelInfo()
        {
            // Returns null without making a request when no line is selected.
            var lineId = SettingService.Instance.ChooseUserLineId;
            if (lineId == 0)
            {
                return null;
            }
            var httpResult =
                await RestService.HttpPost<TravelInfoDto>($"/route/travel-info?user_line_id={lineId}");
            var travelInfoDto = httpResult.status ? httpResult.data : null;
            return travelInfoDto;
        }

        //路线是否已经全部播放完成
        public bool IslineComplete(StationSite[] sites)
        {
            // An empty array counts as complete, since no site fails the check.
            for (var i = 0; i < sites.Length; i++)
            {
                if (sites[i].is_complete == false)
                    return false;
            }
            return true;
        }

        //获得当前讲解和下一个讲解的站点
        public StationSite[] GetCurSiteAndNextSite(int curSiteId, StationSite[] sites)
        {
            if (sites == null) return null;

            var leng = sites.Length;
            //第0个位当前讲解的站点，第1个是下一个讲解的站点
            var result = new StationSite[2];
            // Ends up as the index of the last incomplete site before the current one. It serves
            // as a wrap-around fallback for the next site.
            var siteStart_tmp = -1;  //是否没有播放的站点
            var i = 0;
            for (; i < leng; i++)
            {
                if (sites[i].tourism_site_id == curSiteId)
                {
                    result[0] = sites[i];
                    break;
                }

                if (sites[i].is_complete == false)
                    siteStart_tmp = i;
            }
            // Steps past the current site. If curSiteId was not found, i was already leng, so the
            // search below is skipped and result[0] stays null.
            i++;
            if (i < leng)
            {
                for (; i < leng; i++)
                {
                    if (sites[i].is_complete == false)
                        break;
                }

                if (i < leng) //后面有没有听的站点就听第一个站点
                    result[1] = sites[i];
            }
            // Example: with A complete, B incomplete, C current and D complete, result[0] is C.
            // Nothing after C is incomplete, so result[1] falls back to B. The current site's own
            // completion is never checked. If curSiteId is absent, the fallback is the last
            // incomplete site in the whole array.
            if (siteStart_tmp >= 0 && result[1] == null)
            {
                result[1] = sites[siteStart_tmp];
            }
            return result;
        }

        /// <summary>
        /// Returns the first incomplete site of the selected line, or the last site when every site
        /// is complete, or null when the line has no sites data.
        /// </summary>
        public async Task<StationSite> GetFirstNoCompleteSite()
        {
            var lineId = GetChooseUserLineId();
            var routeStationDto = await GetRouteStation(lineId);
            if (routeStationDto?.sites != null)
            {
                foreach (var site in routeStationDto.sites)
                {
                    if (!site.is_complete)
                    {
                        return site;
                    }
                }
                return routeStationDto.sites[routeStationDto.sites.Length - 1];
            }
            return null;
        }
    }
}
