/*
 * Wraps the award, treasure box and lottery REST endpoints as async calls and turns failed
 * responses into fixed fallbacks such as empty lists, zero, false, an empty DTO or null. It uses
 * two response shapes from RestService: HttpGet and HttpPost results carry status and data, while
 * Post results carry Success and Result. Setup publishes the service through the static Instance,
 * which stays null until Setup has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.Json;
using uFrame.IOC;
using TaldeTec;

namespace TaldeTec {
    public class AwardService :SystemService {
        [Inject]
        public RestService RestService { get; set; }

        [Inject]
        public ExploreEventService ExploreEventService { get; set; }

        public static AwardService Instance { get; private set; }

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        /// <summary>
        /// Requests one page of the user's exchange awards; a failed status yields an empty list
        /// rather than null.
        /// </summary>
        public async System.Threading.Tasks.Task<List<AwardDto>> GetUserAwards( int page, int limit)
        {
            var url = string.Format( "/my/exchange-award-list?page={0}&limit={1}",  page, limit);
            var restResult = await RestService.HttpGet<List<AwardDto>>(url);
            if (!restResult.status)
            {
                return new List<AwardDto>();
            }
            return restResult.data;
        }

        public async System.Threading.Tasks.Task<int> GetAwardCount()
        {
            var url = string.Format("/my/get-award-num");
            var restResult = await RestService.HttpGet<IntDto>(url);
            // A missing payload counts as zero awards.
            return restResult.data != null ? restResult.data.result : 0;
        }


        public async System.Threading.Tasks.Task<bool> UseAward(int userAwardId)
        {
            var url = string.Format("/my/set-award-use?id={0}", userAwardId);
            var restResult = await RestService.HttpPost<BoolDto>(url);
            // True only when the server returns a payload whose result is true.
            return restResult.data != null && restResult.data.result;
        }

        public async System.Threading.Tasks.Task<CouponDto> GetCoupon(int awardId)
        {
            var url = string.Format("/my/award-coupon-info?award_id={0}", awardId);
            // Returns the data as is, which may be null; the extra arguments go straight to
            // RestService.
            var restResult = await RestService.HttpGet<CouponDto>(url,null,true);
            return restResult.data;
        }


        /// <summary>
        /// 使用宝箱
        /// </summary>
        /// <param name="id">UserTreasureBox id</param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<int> UseTreasureBox(int id)
        {
            // 0 stands for a failed call, so callers can't tell it apart from a real result of 0.
            var restResult = await RestService.Post<int>("/services/app/UserExchangeItem/UseUserTreasureBox?treasureBoxId=" + id);
            if (restResult.Success == false)
                return 0;
            return restResult.Result;
        }
        /// <summary>
        /// 获取探索宝箱
        /// </summary>
        /// <param name="exploreId">探索Id</param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<UserTreasureBoxDto> AddExploreTreasureBox(int exploreId)
        {
            // On failure returns an empty DTO and leaves the explore uncompleted; on success it
            // completes the explore and publishes a map refresh before returning the box.
            var treasureBoxId = await RestService.Post<UserTreasureBoxDto>("/services/app/UserExchangeItem/AddExploreTreasureBox?exploreId=" + exploreId);
            if (treasureBoxId.Success == false)
                return new UserTreasureBoxDto();
            await ExploreEventService.CompleteExplore(exploreId);
            Publish(new RreshMapPointInfoEvent_Receive());
            return treasureBoxId.Result;
        }

        /// <summary>
        /// 获取抽奖结果
        /// </summary>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<LotteryAwardDto> GetLotteryPhp()
        {
            var url = "/luckdraw/get-award";
            var result = await RestService.HttpGet<object>(url);
            if (!result.status)
            {
                // One specific failure message is reported as a DTO with id -1 so callers can tell
                // it apart; every other failure returns null.
                if (result.message.Equals("金币不足！"))
                {
                    return new LotteryAwardDto() {id = -1};
                }
                else
                {
                    return null;
                }
            }
            
            if (result.data != null)
            {
                // The payload is read as an untyped object, so it is turned back into text and
                // parsed into LotteryAwardDto with Newtonsoft.Json.
                return Newtonsoft.Json.JsonConvert.DeserializeObject<LotteryAwardDto>(result.data.ToString());
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// 获取抽奖所有奖品
        /// </summary>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<List<LotteryItemDto>> GetLotteryAllAwardHph()
        {
            var url = "/luckdraw/get-award-list";
            var result = await RestService.HttpGet<List<LotteryItemDto>>(url);
            // Returns null, not an empty list, on failure.
            if (result.status)
            {
                return result.data;
            }

            return null;
        }
        
    }
}
