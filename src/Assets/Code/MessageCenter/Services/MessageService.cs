/*
 * Sends message-related updates to the server and raises events that GetMessageService listens to.
 * Seal, route and award actions publish ChangeMessage, and marking a message read publishes
 * ReadMessage. The public entry points are async void, so callers cannot await them and get no
 * result back. Like GetMessageService, Setup stores the instance in a static field.
 */
namespace Assets.Code.MessageCenter.Services
{
    using Newtonsoft.Json;
    using System;
    using System.Threading.Tasks;
    using uFrame.IOC;
    using uFrame.Kernel;
    using TaldeTec;
    using UnityEngine;

    /// <summary>
    /// 消息中心--Service
    /// </summary>
    public class MessageService : SystemService
    {
        [Inject]
        public UserService UserService;

        public static MessageService Instance = null;

        [Inject]
        public RestService RestService { get; set; }

        public override void Setup()
        {
            base.Setup();
            MessageService.Instance = this;
        }

        public override void Loaded()
        {
            base.Loaded();
        }

        /// <summary>
        /// 到达线路目的地
        /// </summary>
        /// <param name="evt">到达</param>
        private void ArriveRoute(UserEnterRouteEvent evt)
        {
            // Two guards: a logged-out user or a LeaveId of -1 adds no seal message.
            if (!this.UserService.IsLogin())
            {
                return;
            }

            if (evt.LeaveId == -1)
            {
                return;
            }

            Debugger.Log("开始添加印章消息----");
            this.SignetMessage(evt.LeaveId);
        }

        /// <summary>
        /// 印章消息
        /// </summary>
        /// <param name="leaveId">印章Id</param>
        private async void SignetMessage(int leaveId)
        {
            var result = await this.AddSignetMessage(leaveId);
            // ChangeMessage is published only when the server answers true.
            if (result)
            {
                Debugger.Log("添加印章提醒信息成功");
                this.Publish<ChangeMessage>(new ChangeMessage());
            }
        }

        /// <summary>
        /// 添加路线消息
        /// </summary>
        /// <param name="placeId">地标id</param>
        public async void PathMessage(int placeId)
        {
            // Same pattern as SignetMessage, keyed by place id.
            var result = await this.IsPathMessage(placeId);
            if (result)
            {
                Debugger.Log("添加了路线提醒信息");
                this.Publish<ChangeMessage>(new ChangeMessage());
            }
        }

        /// <summary>
        /// 修改信息的状态
        /// </summary>
        /// <param name="id">消息id</param>
        public async void ReadMessage(string id)
        {
            var result = await this.UpdateReadState(id);

            // A failed update publishes nothing, so the unread flag in GetMessageService is not
            // re-checked.
            if (result)
            {
                Publish<ReadMessage>(new ReadMessage());
            }
        }

        /// <summary>
        /// 积分兑奖消息
        /// </summary>
        public async void AwardMessage()
        {
            // The fetched text is not used; ChangeMessage is published once the request finishes,
            // whatever it returned.
            var info = await this.AwardHintMessage();
            this.Publish<ChangeMessage>(new ChangeMessage());
        }

        /// <summary>
        /// 添加印章消息
        /// </summary>
        /// <param name="leaveId">离开地网址的id</param>
        /// <returns>Task&lt;bool&gt;.</returns>
        private async Task<bool> AddSignetMessage(int leaveId)
        {
            // The id goes out as a string body; the bool reply decides whether SignetMessage
            // publishes.
            var result = await RestService.Put<bool>("/account/SignetInfo", leaveId.ToString());
            return result.Result;
        }

        /// <summary>
        /// 添加到达印章消息
        /// </summary>
        /// <param name="placeId">印章id</param>
        /// <returns>Task&lt;bool&gt;.</returns>
        private async Task<bool> IsPathMessage(int placeId)
        {
            // Put with the place id as body; the bool reply is what PathMessage checks.
            var result = await RestService.Put<bool>("/PathMessage", placeId.ToString());
            return result.Result;
        }

        /// <summary>
        /// 获取兑换的提示消息
        /// </summary>
        /// <returns>Task&lt;string&gt;.</returns>
        private async Task<string> AwardHintMessage()
        {
            // Same endpoint and handling as AwardServices.AwardHintMessage.
            var info = await this.RestService.Get<string>("/Message/AwardMessage", null);
            return info.Result;
        }

        /// <summary>
        /// 将消息修改状态为已读
        /// </summary>
        /// <param name="id">消息id</param>
        public async Task<bool> UpdateReadState(string id)
        {
            // The message id is already a string and is sent as the body unchanged.
            var result = await RestService.Put<bool>("/message/read", id);
            return result.Result;
        }
    }
}
