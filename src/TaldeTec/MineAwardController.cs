/*
 * Fills a MineAward view model with the user's unexpired awards fetched from AwardService, either
 * all of them or just the first two, and then flags the view to refresh. Each award DTO is mapped
 * into a new OneAward view model created by this controller.
 */
using System;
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

namespace TaldeTec
{
    public class MineAwardController : MineAwardControllerBase
    {

        /// <summary>
        /// Format template whose {0} receives the expiry date written as yyyy.MM.dd.
        /// </summary>
        const string AwardTimeLimitStr = "限{0}前兑换";

        [uFrame.IOC.Inject]
        public AwardService AwardService
        {
            get;
            set;
        }

        /// <summary>
        /// Clears the list before awaiting, so the view is empty while the request runs; only the
        /// first 100 awards of page 0 are requested.
        /// </summary>
        public async System.Threading.Tasks.Task GetAwardsAnsyc(MineAwardViewModel viewModel, bool isAll)
        {
            viewModel.OneAwards.Clear();
            var result = await AwardService.GetUserAwards(0, 100);
            if (result != null)
            {
                if (isAll)
                {
                    for (int i = 0; i < result.Count; i++)
                    {
                        // Awards without an expiry date are skipped, as are ones whose expiry is
                        // not later than the local current time.
                        if (result[i].expire_date.HasValue)
                        {
                            //unity用户端显示 未过期的奖励（已使用和未使用的，以过期时间来判断）。
                            if (result[i].expire_date.Value > DateTime.Now)
                            {
                                viewModel.OneAwards.Add(CreateVm(result[i]));
                            }
                        }
                    }
                }
                else
                {
                    // Preview mode stops at two kept awards: with five results where the first and
                    // third have expired, the second and fourth are added and the fifth is never
                    // checked.
                    int count = 0;
                    for (int i = 0; i < result.Count; i++)
                    {
                        if (result[i].expire_date.HasValue)
                        {
                            //unity用户端显示 未过期的奖励（已使用和未使用的，以过期时间来判断）。
                            if (result[i].expire_date.Value > DateTime.Now)
                            {
                                viewModel.OneAwards.Add(CreateVm(result[i]));
                                count++;
                                if (count == 2)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }

                // Set only when a result list came back.
                viewModel.IsRefreshView = true;
            }
        }

        /// <summary>
        /// Copies the DTO fields onto a new OneAward view model; AwardType is always 1 for awards
        /// built here.
        /// </summary>
        private OneAwardViewModel CreateVm(AwardDto award)
        {
            var awardvm = this.CreateViewModel<OneAwardViewModel>();
            awardvm.AwardType = 1;
            awardvm.UseExchangeItemId = award.id;
            awardvm.ItemId = award.award_id;
            awardvm.ItemType = (int) award.type;
            awardvm.IsUse = award.is_use;
            awardvm.ItemName = award.name;
            awardvm.Introduce = award.intro;
            awardvm.ItemPicture = award.image;
            awardvm.AwardBg = award.award_bg_image;
            awardvm.StoreId = award.store_id;
            awardvm.SouvenirUrl = award.souvenir_url;
            awardvm.IsSouvenir = award.is_souvenir;

            // EndTime, Sum and GetTime are set only when their dates are present; otherwise the
            // view model keeps its defaults.
            if (award.expire_date.HasValue)
            {
                awardvm.Sum = string.Format(AwardTimeLimitStr, award.expire_date.Value.ToString("yyyy.MM.dd"));
                awardvm.EndTime = award.expire_date.Value;
            }

            awardvm.Code = award.volume_code;
            if (award.get_date.HasValue)
            {
                awardvm.GetTime = award.get_date.Value;
            }

            return awardvm;
        }
    }
}
