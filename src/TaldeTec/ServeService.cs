/*
 * Fetches the full serve list from the REST endpoint and returns the response's Result, which
 * ServeGuiController treats as absent when null.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class ServeService : SystemService
    {
        [Inject]
        public RestService RestService { get; set; }
        public async Task<List<ServeDto>> GetAllServes()
        {
            var result = await RestService.Get<List<ServeDto>>("/services/app/Serve/GetAllServes", null);
            return result.Result;
        }
    }
}
