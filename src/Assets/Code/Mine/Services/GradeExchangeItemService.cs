/*
 * Fetches the items that points can be exchanged for, in one call to the injected RestService.
 */
namespace Assets.Code.Mine.Services
{
    using Code.Mine.Services;
    using Newtonsoft.Json;
    using TaldeTec;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using uFrame.IOC;
    using uFrame.Kernel;

    /// <summary>
    /// Class GradeExchangeItemService.
    /// </summary>
    /// <seealso cref="uFrame.Kernel.SystemService" />

    public class GradeExchangeItemService : SystemService
    {
        [Inject]
        public RestService RestService { get; set; }

        /// <summary>
        /// 获取积分可兑换物品
        /// </summary>
        /// <returns>Task&lt;IEnumerable&lt;ExchangeItemDto&gt;&gt;.</returns>
        public async Task<IEnumerable<ExchangeItemDto>> GetAllGradeItems()
        {
            var result = await RestService.Get<IEnumerable<ExchangeItemDto>>("/services/app/GradeExchangeItem/GetAllGradeItems", null);
            // On an unsuccessful response an empty list replaces Result, so a failure looks the
            // same as having no items.
            if (!result.Success)
            {
                return new List<ExchangeItemDto>();
            }

            return result.Result;
        }
    }
}
