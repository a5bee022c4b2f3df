/*
 * Gets map data and route directions from the REST backend through the injected RestService. The
 * two map lookups and MapTxDirection check the result's status and return null when it fails.
 * MapDirection instead serializes its coordinates to a JSON string, posts it to a separate
 * endpoint, and returns the response's Result. Setup stores the instance in the static Instance
 * field, so static callers can reach it only after the kernel has run Setup.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Networking;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class MapInfoService : SystemService
    {
        public static MapInfoService Instance;
        [Inject]
        public RestService RestService{get;set;}

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        public async Task<List<MapDto>> GetMapInfos()
        {
            var restResult = await RestService.HttpGet<List<MapDto>>("/map/map-list");
            if (restResult.status)
            {
                return restResult.data;
            }

            return null;
        }

        public async Task<MapDto> GetMapInfo(int id)
        {
            var dic = new Dictionary<string, string>();
            // The integer id goes under the map_id key as text; for example, 7 is sent as "7".
            dic.Add("map_id",id.ToString());
            var restResult = await RestService.HttpGet<MapDto>("/map/map-info",dic);
            if (restResult.status)
            {
                return restResult.data;
            }

            return null;
        }

        public async Task<DirectionResult>  MapDirection(double originX,double originY,double destinationX,double destinationY)
        {
            var dic = new Dictionary<object, object>();
            dic.Add("OriginX", originX);
            dic.Add("OriginY", originY);
            dic.Add("DestinationX", destinationX);
            dic.Add("DestinationY", destinationY);
            // The four coordinates become one JSON object keyed OriginX, OriginY, DestinationX and
            // DestinationY before posting.
            string json = Newtonsoft.Json.JsonConvert.SerializeObject(dic);
            var response = await RestService.Post<DirectionResult>("/services/app/BaiDuMap/MapDirection", json);
            // No status is checked here; the response's Result is returned as it is.
            return response.Result;
        }
        
        public async Task<MapTxDirectionDto>  MapTxDirection(double originLat,double originLng,double destinationLat,double destinationLng)
        {
            // Here the coordinates go to HttpPost as a dictionary with snake_case keys, not as a
            // JSON string built beforehand.
            Dictionary<object, object> data = new Dictionary<object, object>()
            {
                {"origin_lat", originLat},
                {"origin_lng", originLng},
                {"destination_lat", destinationLat},
                {"destination_lng", destinationLng}
            };
            var restResult = await RestService.HttpPost<MapTxDirectionDto>("/tencent_map/map_direction",data);
            if (restResult.status)
            {
                return restResult.data;
            }

            return null;
        }


    }
}
