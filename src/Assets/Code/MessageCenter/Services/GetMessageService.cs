/*
 * Tracks whether the user has unread messages and announces changes with NewMessageEvent. A
 * ChangeMessage raises the flag, a ReadMessage or a successful login re-asks the server, and
 * logout clears the flag; these subscriptions are made in Loaded. Setup stores the instance in a
 * static field so other code can reach it without injection.
 */
namespace Assets.Code.MessageCenter.Services
{
    using TaldeTec;
    using System;
    using System.Threading.Tasks;
    using uFrame.IOC;
    using uFrame.Kernel;
    using UniRx;

    /// <summary>
    /// 公告获取
    /// </summary>
    public class GetMessageService : SystemService
    {
        /// <summary>
        /// Assigned in Setup; stays null until then.
        /// </summary>
        public static GetMessageService Instance = null;

        public bool IsHaveNewMessage = false;

        [Inject]
        public RestService RestService { get; set; }

        public override void Setup()
        {
            base.Setup();
            GetMessageService.Instance = this;
        }

        public override void Loaded()
        {
            base.Loaded();

            this.OnEvent<ChangeMessage>().Subscribe(ToChangeMessage);
            this.OnEvent<ReadMessage>().Subscribe(ToReadMessage);
            this.OnEvent<LoginEvent>().Subscribe(Refresh);
            this.OnEvent<LogoutEvent>().Subscribe(Logout);
        }

        /// <summary>
        /// 添加新消息
        /// </summary>
        /// <param name="evt">事件参数</param>
        private void ToChangeMessage(ChangeMessage evt)
        {
            // Publishes only on a false-to-true change, so repeated ChangeMessage events while the
            // flag is already set send nothing.
            if (IsHaveNewMessage == false)
            {
                IsHaveNewMessage = true;
                this.Publish<NewMessageEvent>(new NewMessageEvent());
            }
        }

        /// <summary>
        /// 读取消息
        /// </summary>
        /// <param name="evt">事件参数</param>
        private void ToReadMessage(ReadMessage evt)
        {
            NewMessage();
        }

        private void Logout(LogoutEvent evt)
        {
            // Mirrors the add path: only a true-to-false change publishes.
            if (IsHaveNewMessage)
            {
                IsHaveNewMessage = false;
                this.Publish<NewMessageEvent>(new NewMessageEvent());
            }
        }

        /// <param name="evt">事件参数</param>
        private void Refresh(LoginEvent evt)
        {
            // A failed login leaves the flag unchanged.
            if (evt.IsSuccess == false)
            {
                return;
            }

            NewMessage();
        }

        /// <summary>
        /// 请求新消息
        /// </summary>
        private async void NewMessage()
        {
            // The flag is set before publishing, so listeners reading IsHaveNewMessage see the new
            // value; this publishes even when the value did not change.
            this.IsHaveNewMessage = await this.HaveNewMessages();
            this.Publish<NewMessageEvent>(new NewMessageEvent());
        }

        /// <summary>
        /// 是否收取新消息
        /// </summary>
        /// <returns>bool.</returns>
        private async Task<bool> HaveNewMessages()
        {
            // When the user is logged out, false is returned without a request.
            if (!UserService.Instance.IsLogin())
            {
                return false;
            }

            var result = await RestService.Get<bool>("/message/NewMessage", null);
            return result.Result;
        }

        /// <summary>
        /// 获取消息
        /// </summary>
        /// <returns>Task&lt;NewsDto[]&gt;.</returns>
       public async Task<NewsDto[]> GetNews()
        {
            var result = await RestService.Get<NewsDto[]>("/message",null );
            return result.Result;
        }
    }
}
