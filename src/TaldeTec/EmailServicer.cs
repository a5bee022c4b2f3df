/*
 * Wraps the mail REST endpoints: listing, detail, claiming one or all awards, clearing, and an
 * unread check. Each call awaits RestService and returns the data or the status flag. A failed
 * status gives null or false rather than throwing here. GetMailInfo and HasEmail also update
 * SocketHelper.Instance.UnReadMailNum.
 */
using FensaBex.Common;
using System.Collections.Generic;
using System.Threading.Tasks;
using UniRx;
using uFrame.IOC;
using uFrame.Json;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class EmailServicer : SystemService
    {
        [Inject]
        public RestService RestService { get; set; }

        public async Task<List<EmailDto>> GetUserMails()
        {
            RestResult<List<EmailDto>> res = await RestService.HttpGet<List<EmailDto>>("/mail/get-mail-list");

            if (res.status)
            {
                // Sorts the list in place before returning it: unclaimed mails first, then newest
                // first.
                res.data.Sort(ExcuteSort);
                return res.data;
            }

            return null;
        }

        private int ExcuteSort(EmailDto a1, EmailDto a2)
        {
            // When exactly one of the two mails is claimed, false sorts before true, so the
            // unclaimed mail comes first. Otherwise the send dates compare by year, then month,
            // then day, negated for descending order; for example, 5 March sorts before 2 March.
            // Both send_time values are read with .Value here. Mails sent on the same day compare
            // equal, which leaves their relative order to List.Sort.
            if (a1.is_get ^ a2.is_get)
            {
                return a1.is_get.CompareTo(a2.is_get);
            }


            if (a1.send_time.Value.Year == a2.send_time.Value.Year)
            {
                if (a1.send_time.Value.Month == a2.send_time.Value.Month)
                {
                    return -a1.send_time.Value.Day.CompareTo(a2.send_time.Value.Day);
                }
                return -a1.send_time.Value.Month.CompareTo(a2.send_time.Value.Month);
            }

            return -a1.send_time.Value.Year.CompareTo(a2.send_time.Value.Year);

        }

        public async Task<EmailDetailDto> GetMailInfo(string emailId)
        {
            RestResult<EmailDetailDto> res = await RestService.HttpGetByKey<EmailDetailDto>("/mail/get-mail-info", "id", emailId);

            if (res.status)
            {
                // Every successful detail fetch lowers the unread count by one.
                SocketHelper.Instance.UnReadMailNum--;

                return res.data;
            }

            return null;
        }

        public async Task<bool> GetAwards(string emailId)
        {
            RestResult<object> res = await RestService.HttpGetByKey<object>("/mail/get-mail-award", "id", emailId);

            return res.status;
        }

        public async Task<bool> GetAllAward()
        {
            RestResult<BoolDto> res = await RestService.HttpGet<BoolDto>("/mail/get-all-mail-award");

            return res.status;
        }

        public async Task<bool> ClearAllEmail()
        {
            RestResult<object> res = await RestService.HttpGet<object>("/mail/clear-all-mail");

            return res.status;
        }

        /// <summary>
        /// 是否有未读邮件
        /// </summary>
        public async Task<bool> HasEmail()
        {
            // A logged-out user gets false without a request, and the unread count is left
            // unchanged.
            if (!UserService.Instance.IsLogin())
            {
                return false;
            }

            RestResult<List<EmailDto>> res = await RestService.HttpGet<List<EmailDto>>("/mail/get-mail-list?unread=1");

            if (res.status)
            {
                // The unread count is set to the number of unread mails the server returned.
                SocketHelper.Instance.UnReadMailNum = res.data.Count;
                return res.data.Count > 0;
            }

            return false;
        }
    }
}
