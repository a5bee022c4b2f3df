/*
 * Builds browse parameters from a BrowseType and a target id and, when a request path has been
 * chosen for that type, sends them through the injected RestService. SetBrowse posts to record a
 * browse, and GetBrowseNum sends a GET to read a browse count. The type switch only logs an error
 * for values other than Route, Place and Atla. Setup publishes the container-created instance
 * through the static Instance property.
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
    public class BrowseService : SystemService
    {
        [Inject]
        public RestService RestService
        {
            get;
            set;
        }

        [Inject]
        public UserService UserService { get; set; }

        public static BrowseService Instance { get; set; }

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        public async Task<bool> SetBrowse(BrowseType type, int typeId)
        {
            // The enum is cast to int, so the parameter carries its numeric value rather than its
            // name.
            var param = new
            {
                BrowseType = (int) type,
                TypeId = typeId,
            };

            string methodPath = null;
            switch (type)
            {
                case BrowseType.Route:
                    break;
                case BrowseType.Place:
                    break;
                case BrowseType.Atla:
                    break;
                default:
                    Debugger.LogError("设置浏览类型错误");
                    break;
            }

            // Without a path the method returns false and sends nothing; GetBrowseNum below
            // returns 0 in the same case.
            if (methodPath == null) return false;
            var res = await RestService.HttpPost<BoolDto>(methodPath, param);
            return  res.data.result;
        }

        public async Task<int> GetBrowseNum(BrowseType type, int typeId)
        {
            // The GET parameters are a string-to-string map, so both numbers are converted with
            // ToString.
            var param = new Dictionary<string, string>();
            param.Add("BrowseType", ((int) type).ToString());
            param.Add("typeId", typeId.ToString());
            
            string methodPath = null;
            switch (type)
            {
                case BrowseType.Route:
                    break;
                case BrowseType.Place:
                    break;
                case BrowseType.Atla:
                    break;
                default:
                    Debugger.LogError("设置浏览类型错误");
                    break;
            }

            if (methodPath == null) return 0;
            var res = await RestService.HttpGet<IntDto>(methodPath, param);
            return res.data.result;
        }
    }
}
