/*
 * Records and queries a completion state for an item of a given LoveType through the injected
 * RestService. Place and PlaceComment send only a place_id, and all other types send their numeric
 * type with a type_id. Only LoveType.Place selects the /place/ endpoints; every other value uses
 * the /communal/ ones.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using BestHTTP;
using FensaBex.Common;
using System.Collections.Generic;
using System;
using System.Threading.Tasks;

namespace TaldeTec
{
    public class CompleteService : SystemService
    {
        [Inject]
        public RestService RestService
        {
            get;
            set;
        }
        
        [Inject]
        public UserService UserService { get; set; }

        /// <summary>
        /// Assigned in Setup; until then it is null.
        /// </summary>
        public static CompleteService Instance { get; set; }

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        /// <summary>
        /// Returns the full RestResult rather than just the flag, so callers can inspect the
        /// response themselves.
        /// </summary>
        public async Task<RestResult<BoolDto>> SetComplete(LoveType type, int typeid)
        {
            object param = null;

            // Place and PlaceComment send only place_id; all other types send their numeric type
            // as point_state_type plus type_id.
            if (type != LoveType.Place && type != LoveType.PlaceComment)
            {
                param = new
                {
                    point_state_type = (int) type,
                    type_id = typeid,
                };
            }
            else
            {
                param = new
                {
                    place_id = typeid,
                };
            }
            
            string methodPath = null;
            // Only LoveType.Place selects the place endpoint; every other value, including
            // PlaceComment, falls to the communal one.
            switch (type)
            {
                case LoveType.Place:
                    methodPath = "/place/set-complete";
                    break;
                default:
                    methodPath = "/communal/set-complete";
                    break;
            }

            if (methodPath == null) return null;
            return await RestService.HttpPost<BoolDto>(methodPath, param);
        }

        /// <summary>
        /// 获取完成状态
        /// </summary>
        public async Task<bool> GetComplete(LoveType type, int typeid)
        {
            var param = new Dictionary<string, string>();

            if (type != LoveType.Place && type != LoveType.PlaceComment)
            {
                param.Add("point_state_type", ((int) type).ToString());
                param.Add("type_id", typeid.ToString());
            }
            else
            {
                param.Add("place_id", typeid.ToString());
            }
            
            
            string methodPath = null;
            switch (type)
            {
                case LoveType.Place:
                    methodPath = "/place/get-complete";
                    break;
                default:
                    methodPath = "/communal/get-complete";
                    break;
            }

            if (methodPath == null) return false;
            var res = await RestService.HttpGet<BoolDto>(methodPath, param);
            return res.data.result;
        }
    }
}
