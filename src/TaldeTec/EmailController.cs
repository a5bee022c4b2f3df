/*
 * Loads the user's mailbox from EmailServicer into the EmailViewModel it last initialized, and
 * handles award-claim requests. A GetEmailAwardsEvent claims the awards of one mail or of all
 * mails. On success the handler posts a notification and awaits RefreshEmails. RefreshEmails
 * rebuilds the item list, formats relative send times with GetTimeStr and publishes the unread
 * count for the main red point. That count lives in SocketHelper.Instance.UnReadMailNum, which
 * both the servicer and this controller change.
 */
using System.Collections.Generic;
using UnityEngine;
using FensaBex.Common;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using System;
using Newtonsoft.Json;
using System.Threading.Tasks;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Attributes;
using FensaBex;

namespace TaldeTec
{
    public class EmailController : EmailControllerBase
    {
        private readonly string[] _timeStrFormat = { "今天", "昨天", "{0}天前", "一周前", "一月前" };


        EmailViewModel _viewModel;

        public Dictionary<string, EmailDetailDto> emailDetails;

        [Inject]
        public EmailServicer EmailServicer { get; set; }

        public override void Setup()
        {
            base.Setup();

            // The subscription is active from Setup on. The handler is async void, so publishing
            // the event does not wait for the claim to finish.
            this.OnEvent<GetEmailAwardsEvent>().Subscribe(GetEmailAwardsHandle);

            emailDetails = new Dictionary<string, EmailDetailDto>();
        }

        public override void InitializeEmail(EmailViewModel viewModel)
        {
            base.InitializeEmail(viewModel);
            // Only the most recently initialized EmailViewModel is kept, and RefreshEmails does
            // nothing until this has run.
            _viewModel = viewModel;
        }

        public async void GetEmailAwardsHandle(GetEmailAwardsEvent evt)
        {
            bool isSucceed;

            if (evt.IsGetAll)
            {
                isSucceed = await EmailServicer.GetAllAward();

                evt.Callback?.Invoke(isSucceed);

                if (isSucceed)
                    SocketHelper.Instance.UnReadMailNum = 0;
            }
            else
            {
                isSucceed = await EmailServicer.GetAwards(evt.EmailId);

                evt.Callback?.Invoke(isSucceed);

                // A single-mail claim also publishes RefreshEmailDetailEvent carrying the outcome,
                // whether or not it succeeded.
                this.Publish(new RefreshEmailDetailEvent() { Succeed = isSucceed});

            }

            if (isSucceed)
            {
                FensaBex.Common.CoreMgr.Instance.PostNotification("refreshMineAward");

                await RefreshEmails();
            }
        }

        public async void DeleteAllEmail(EmailViewModel emailViewModel)
        {
            // Items are cleared locally only when the server reports success; on failure the list
            // stays as it is.
            if (await EmailServicer.ClearAllEmail())
            {
                emailViewModel.EmailItems.Clear();
                emailViewModel.IsRefreshView = true;
            }
        }

        public async Task RefreshEmails()
        {
            if (_viewModel == null)
                return;

            List<EmailDto> dtoList = await EmailServicer.GetUserMails();

            // A failed fetch returns null, and the current items are left untouched.
            if (dtoList == null)
                return;

            _viewModel.EmailItems.Clear();

            _viewModel.HasNoReadEmail = false;

            if (dtoList != null)
            {
                foreach (var item in dtoList)
                {
                    EmailItemViewModel vm = CreateViewModel<EmailItemViewModel>();

                    if (!item.is_get)
                    {
                        // HasNoReadEmail becomes true if any mail has is_get false. It stays false
                        // for an empty list.
                        _viewModel.HasNoReadEmail = true;
                    }

                    vm.MailId = item.id;

                    vm.IsGet = item.is_get;

                    vm.Title = item.title;

                    // A mail without a send time keeps whatever Time its new item view model
                    // starts with.
                    if (item.send_time.HasValue)
                    {
                        vm.Time = GetTimeStr(DateTime.Now, item.send_time.Value);
                    }

                    _viewModel.EmailItems.Add(vm);
                }
            }

            _viewModel.IsRefreshView = true;

            RefreshMainRedPoint();
        }

        public async Task<EmailDetailDto> GetEmailDetail(string emailId)
        {
            if (string.IsNullOrEmpty(emailId))
                return null;

            return await EmailServicer.GetMailInfo(emailId);
        }

        private string GetTimeStr(DateTime curTime, DateTime time)
        {
            // Buckets by the whole days in the span. Zero days gives "today" or "yesterday",
            // depending on whether the day of month matches. A span of 1 to 7 days formats the
            // third entry with days + 1, so 2 days 5 hours gives "3天前". A span of 8 to 30 days
            // gives the week entry, and anything longer gives the month entry.
            TimeSpan ts = (curTime - time);
            int days = ts.Days;
            if (days == 0)
            {
                return _timeStrFormat[curTime.Day == time.Day ? 0 : 1];
            }
            else if (days <= 7)
            {
                return string.Format(_timeStrFormat[2], days + 1);
            }
            else if (days <= 30)
            {
                return _timeStrFormat[3];
            }
            else
            {
                return _timeStrFormat[4];
            }
        }

        public void RefreshMainRedPoint()
        {
            // Publishes the shared unread count as it stands. Nothing here recounts the mails in
            // the list.
            this.Publish(new RefreshMainEmailRedPointEvent()
            {
                UnReadNum = SocketHelper.Instance.UnReadMailNum
            });
        }
    }
}
