/*
 * Client for real-name records over RestService that lists them, fetches one by id, deletes one by
 * id and saves one, each through a single awaited HTTP call.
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
    public class RealNameService : SystemService
    {
        #region 实例属性

        [Inject] public RestService RestService { get; set; }

        #endregion
        public async Task<List<RealNameDto>> GetRealNameInfoList()
        {
            RestResult<List<RealNameDto>> res = await RestService.HttpGet<List<RealNameDto>>("/realname/list");
            // A response whose status is false yields null rather than partial data, so callers
            // must check for null.
            return res.status ? res.data : null;
        }

        public async Task<RealNameDto> GetRealNameInfoById(int Id)
        {
            RestResult<RealNameDto> res =
                await RestService.HttpGet<RealNameDto>($"/realname/info?id={Id}");
            return res.status ? res.data : null;
        }
        
        public async Task<bool> DelRealNameInfoById(int Id)
        {
            // Delete is sent as a GET with the id in the query string. Only the status flag is
            // returned; the BoolDto body is not read.
            RestResult<BoolDto> res =
                await RestService.HttpGet<BoolDto>($"/realname/del?id={Id}");
            return res.status;
        }
        
        public async Task<bool> SaveRealNameInfo(string nameStr,int certType,string certNum,int id=0)
        {
            // The posted body carries the name, certificate type and certificate number under
            // snake_case keys.
            var param = new
            {
                realname = nameStr,
                cert_type = certType,
                cert_num = certNum
            };
            RestResult<object> res =
                await RestService.HttpPost<object>("/realname/save",param);
            return res.status;
        }
    }
}
