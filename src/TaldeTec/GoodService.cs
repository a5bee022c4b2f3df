/*
 * Wraps three goods endpoints on the injected RestService: redeeming a code by POST, and fetching
 * a page of package comments and gift package info by GET. Each call awaits one request and
 * flattens its status/data/message result into a plain value, with null standing for a failed GET.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TaldeTec
{
    public class GoodService : uFrame.Kernel.SystemService
    {
        [uFrame.IOC.Inject]
        public RestService RestService { get; set; }

        public class RedeemResult
        {
            public bool status;
            public string message;
        }

        public async Task<RedeemResult> RedeemGood(string code)
        {
            var httpResult = await RestService.HttpPost<BoolDto>(string.Format("/goods/redeem-now?code={0}", code));
            // Copies only status and message; any data in the response is dropped.
            return new RedeemResult { status = httpResult.status, message = httpResult.message };
        }

        //获取评论列表
        public async Task<List<PackageCommentDto>> GetPackageComments(int goodId, int page, int nums)
        {
            // The keys are the query parameter names the server reads, and nums is sent as limit.
            var dic = new Dictionary<string, string>();
            dic.Add("goods_id", goodId.ToString());
            dic.Add("page", page.ToString());
            dic.Add("limit", nums.ToString());
            var result = await RestService.HttpGet<List<PackageCommentDto>>("/goods/comments", dic);
            return result.status ? result.data : null;
        }

        public async Task<GiveTourDto> GetGiveInfo(int id)
        {
            var restResult = await RestService.HttpGet<GiveTourDto>(string.Format("/goods/give-package-info?id={0}", id));
            return restResult.status ? restResult.data : null;
        }
    }
}
