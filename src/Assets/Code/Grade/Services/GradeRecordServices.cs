/*
 * Reads and changes the current user's points through the injected RestService, returning each
 * response's Result unchanged. Point totals come back as int, and the change call comes back as
 * bool.
 */
namespace Assets.Code.Grade.Services
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using uFrame.IOC;
    using uFrame.Kernel;
    using TaldeTec;

    public class GradeRecordServices : SystemService
    {
        [Inject]
        public RestService RestService { get; set; }

        /// <summary>
        /// 改变积分兑换状态
        /// </summary>
        /// <param name="grade">取消还是添加积分</param>
        /// <param name="placeId">兑换地标</param>
        /// <returns>Task&lt;bool&gt;.</returns>
        public async Task<bool> ChangeUserGrade(int grade, int placeId)
        {
            // Both values go out as text query values on a Get request, e.g. grade 1 and placeId 7
            // become "1" and "7".
            var dic = new Dictionary<string, string>();
            dic.Add("grade", grade.ToString());
            dic.Add("placeId", placeId.ToString());

            var result = await RestService.Get<bool>("/account/UserGrade/place", dic);
            return result.Result;
        }

        /// <summary>
        /// 获取积分
        /// </summary>
        /// <returns>Task&lt;int&gt;.</returns>
        public async Task<int> GetUserGrade()
        {
            var result = await RestService.Get<int>("/account/UserGrade", null);
            return result.Result;
        }

        /// <summary>
        /// 获取使用过的积分
        /// </summary>
        /// <returns>Task&lt;int&gt;.</returns>
        public async Task<int> GetUsedGrade()
        {
            // Same pattern as GetUserGrade, but a separate endpoint for points already spent.
            var result = await RestService.Get<int>("/account/UserGrade/UsedGrade", null);
            return result.Result;
        }
    }
}
