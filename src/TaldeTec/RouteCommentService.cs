/*
 * Reads and posts route comments through the injected RestService. The two read methods send their
 * parameters as a string dictionary through RestService.Get and return the response's Result
 * field. CreateComment serializes the DTO with Newtonsoft.Json, posts it, and reports only the
 * response's Success flag.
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
    public class RouteCommentService : SystemService
    {
        [Inject]
        public RestService RestService { get; set; }

        public async Task<List<RouteCommentDto>> GetRouteComments(int routeId, int startIndex, int count)
        {
            var sendDic = new Dictionary<string, string>();
            sendDic.Add("RouteId", routeId.ToString());
            sendDic.Add("StartIndex", startIndex.ToString());
            sendDic.Add("Count", count.ToString());

            var data = await RestService.Get<List<RouteCommentDto>>("/services/app/Route/GetRouteComment", sendDic);
            // Exceptions from RestService are not caught here, so they reach the awaiting caller.
            return data.Result;
        }
        public async Task<List<RouteCommentDto>> GetPathFreshComents(int routeId, int commentNum)
        {
            var sendDic = new Dictionary<string, string>();
            // These keys are lower case ("routeId", "num"), unlike the PascalCase keys in
            // GetRouteComments; each set must match its own endpoint.
            sendDic.Add("routeId", routeId.ToString());
            sendDic.Add("num", commentNum.ToString());

            var data = await RestService.Get<List<RouteCommentDto>>("/services/app/Route/GetRouteNewComment", sendDic);
            return data.Result;
        }
        public async Task<bool> CreateComment(RouteCommentDto comment)
        {
            var content = Newtonsoft.Json.JsonConvert.SerializeObject(comment);
            var data = await RestService.Post<RouteCommentDto>("/services/app/Route/SetRouteComment", content);
            // The comment returned in the response body is discarded; the caller sees only
            // Success.
            return data.Success;
        }
    }
}
