/*
 * Fetches gold, task, lottery-record, spend-cost and level data for the current user through the
 * injected RestService, and exposes the service through a static Instance set in Setup. Most
 * methods call HttpGet and return data when status is true, otherwise null. GetUserGrade instead
 * calls Get and reads Success and Result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TaldeTec
{
    public class GradeService : uFrame.Kernel.SystemService
    {
        /// <summary>
        /// Holds whichever instance last ran Setup.
        /// </summary>
        public static GradeService Instance;

        [uFrame.IOC.Inject]
        public RestService RestService { get; set; }

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        /// <summary>
        /// 获取我的金币
        /// </summary>
        public async Task<List<UserGoldDto>> GetUserGrade()
        {
            // Uses the Get/Success/Result call shape rather than the HttpGet/status/data shape of
            // the other methods.
            var res = await RestService.Get<List<UserGoldDto>>("/services/app/Grade/GetUserGrade");
            if (!res.Success) return null;
            return res.Result;
        }

        /// <summary>
        /// 获取任务
        /// </summary>
        public async Task<List<GradeTaskDto>> GetGradeTask()
        {
            var ret = await RestService.HttpGet<List<GradeTaskDto>>("/task/get-task-list");
            if (ret.status)
            {
                return ret.data;
            }
            return null;
        }

        //领取奖励
        public async Task<bool> GetGradeTaskAward(int gradeTaskId)
        {
            var dic = new Dictionary<string, string>();
            dic.Add("id", gradeTaskId.ToString());
            // Only the success flag is used, so the payload is read as object and discarded.
            var ret = await RestService.HttpGet<object>("/task/get-task-award", dic);
            return ret.status;
        }

        public async Task<List<LotteryRecordDto>> GetGradeRecordsHph()
        {
            var result = await RestService.HttpGet<List<LotteryRecordDto>>("/luckdraw/get-award-record");
            if (result.status)
                return result.data;
            return null;
        }

        /// <summary>
        /// 获取消耗金币
        /// </summary>
        public async Task<int> SpendGoldFunction(UseFunctionType type)
        {
            var dic = new Dictionary<string, string>();
            dic.Add("id", ((int)type).ToString());
            var ret = await RestService.HttpGet<ChangeUserInfoGradeDto>("/gold/get-gold-spend", dic);
            // Returns 0 both when the call fails and when the server reports the spend as disabled
            // (is_enable not 1). For example, is_enable 0 with amount 20 yields 0.
            if (ret.status && ret.data.is_enable == 1)
                return ret.data.amount;
            return 0;
        }

        /// <summary>
        /// 获取头衔等级
        /// </summary>
        public async Task<List<LevelNameDto>> GetAllLevelNames()
        {
            var ret = await RestService.HttpGet<List<LevelNameDto>>("/level/get-level-names");
            if (ret.status)
            {
                return ret.data;
            }
            return null;
        }

        /// <summary>
        /// 获取头衔等级进度
        /// </summary>
        public async Task<List<PlayLevelDto>> GetUserLevelDatas()
        {
            var ret = await RestService.HttpGet<List<PlayLevelDto>>("/level/get-user-level-data");
            if (ret.status)
            {
                return ret.data;
            }
            return null;
        }
    }
}
