/*
 * Handles the user's own awards: exchanging for one, toggling its exchange hint and listing what
 * was exchanged. Each call awaits the injected RestService and returns the response's Result as
 * is. The hint add and delete calls use the same endpoints and body as those in AwardServices, so
 * either service can be used for them.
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
    /// 用户获取的
    /// </summary>
    public class UserAwardServices : SystemService
    {
        [Inject]
        public RestService RestService { get; set; }

        /// <summary>
        /// 兑换奖品
        /// </summary>
        /// <param name="awardId">奖品id</param>
        /// <returns>Task&lt;bool&gt;.</returns>
        public async Task<bool> AddUserAward(int awardId)
        {
            // Puts the award id as a string body and returns the server's bool reply unchanged.
            var result = await RestService.Put<bool>("/award/AddUserAward", awardId.ToString());
            return result.Result;
        }

        /// <summary>
        /// 添加获取提示
        /// </summary>
        /// <returns>Task&lt;bool&gt;.</returns>
        public async Task<bool> AddAwardHint(int awardId)
        {
            var result = await RestService.Put<bool>("/award/UserAwardHint/Add", awardId.ToString());
            return result.Result;
        }

        /// <summary>
        /// 删除提示信息
        /// </summary>
        /// <param name="awardId">奖品id</param>
        public async Task<bool> DeleteAwardHint(int awardId)
        {
            var result = await RestService.Put<bool>("/award/UserAwardHint/Delete", awardId.ToString());
            return result.Result;
        }

        /// <summary>
        /// 获取兑换的奖品
        /// </summary>
        /// <returns>Task&lt;List&lt;UserAwardDto&gt;&gt;.</returns>
        public async Task<List<UserAwardDto>> GetUserAward()
        {
            // Takes no query values; the list comes straight from the response.
            var result = await RestService.Get<List<UserAwardDto>>("/award/UserAwardInfo", null);
            return result.Result;
        }
    }
}
