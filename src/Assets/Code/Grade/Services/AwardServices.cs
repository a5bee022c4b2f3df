/*
 * Wraps server calls about awards: item details, and the per-award exchange hint that can be
 * added, removed or queried. Each method builds its arguments, awaits the injected RestService and
 * hands back the response's Result unchanged, so any failure handling rests with RestService and
 * the caller. Reads go through Get with a dictionary of query values. Hint changes go through Put
 * with the award id as a string body.
 */
namespace Assets.Code.Grade.Services
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Newtonsoft.Json;
    using uFrame.IOC;
    using uFrame.Kernel;
    using TaldeTec;

    /// <summary>
    /// 奖品领取的服务
    /// </summary>
    public class AwardServices : SystemService
    {
        [Inject]
        public AssetCacheService ImageCacheService;

        [Inject]
        public RestService RestService { get; set; }

        public async Task<List<AwardStore>> GetGradeStore()
        {

            // Builds a new empty list on each call; no server request is made.
            return new List<AwardStore>();
        }

        /// <summary>
        /// 获取奖品具体信息
        /// </summary>
        /// <param name="awardId">id</param>
        /// <returns>Task&lt;List&lt;AwardParameterDto&gt;&gt;.</returns>
        public async Task<List<AwardParameterDto>> GetAwardParameters(int awardId)
        {
            var dic = new Dictionary<string, string>();
            // The id goes out as the "awardId" query value, converted to text.
            dic.Add("awardId", awardId.ToString());

            var result = await RestService.Get<List<AwardParameterDto>>("/award/AwardInfo", dic);
            return result.Result;
        }

        /// <summary>
        /// 添加兑换提示
        /// </summary>
        /// <param name="awardId">奖品id</param>
        /// <returns>Task&lt;bool&gt;.</returns>
        public async Task<bool> AddAwardHint(int awardId)
        {
            // The award id alone, as a string, is the request body; the returned bool is the
            // server's reply as is.
            var result = await RestService.Put<bool>("/award/UserAwardHint/Add", awardId.ToString());
            return result.Result;
        }

        /// <summary>
        /// 删除兑换提示
        /// </summary>
        /// <param name="awardId">奖品唯一id</param>
        public async Task<bool> DeleteAwardHint(int awardId)
        {
            var result = await RestService.Put<bool>("/award/UserAwardHint/Delete", awardId.ToString());
            return result.Result;
        }

        /// <summary>
        /// 获取兑换提示
        /// </summary>
        public async Task<bool> GetAwardHintStatus(int awardId)
        {
            var dic = new Dictionary<string, string>();
            dic.Add("awardId", awardId.ToString());
            var result = await RestService.Get<bool>("/award/UserAwardHint", dic);
            return result.Result;
        }

        /// <summary>
        /// 获取兑换的提示消息
        /// </summary>
        /// <returns>Task&lt;string&gt;.</returns>
        public async Task<string> AwardHintMessage()
        {
            // Passes null for the query, since this request sends no parameters.
            var info = await this.RestService.Get<string>("/Message/AwardMessage", null);
            return info.Result;
        }
    }
}
