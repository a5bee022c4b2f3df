/*
 * Keeps the current user's session, namely user name, token, login count, membership code and
 * trial counters, mirroring the values into `SettingService` and the token into `RestService.Jwt`.
 * `Setup` publishes the instance through the static `Instance` field, and `Loaded` restores the
 * saved values. The login methods post to REST endpoints and, on success, store the result through
 * `SetLoginInfo`. Most request methods handle responses the same way: a null response shows a
 * generic toast and returns null, and a response whose `status` is false shows the server's
 * message and returns null.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FensaBex.Common;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM.Services;

namespace TaldeTec
{
    public class UserService : SystemService
    {
        /// <summary>
        /// `Instance` is null until `Setup` runs, and the last service to run `Setup` is the one
        /// stored here.
        /// </summary>
        public static UserService Instance;

        [Inject]
        public RestService RestService { get; set; }

        [Inject]
        public SettingService SettingService { get; set; }

        [Inject]
        public LBSService LBSService { get; set; }

        private string userName;
        public string UserName
        {
            get => userName;
            private set => userName = value;
        }
        
        public string Token { get; private set; }

        /// <summary>
        /// 用户登录次数
        /// </summary>
        public int LoginTimes { get; private set; }

        public bool LoginNow { get; set; }

        /// <summary>
        /// 判断是否为首次登录
        /// </summary>
        /// <returns></returns>
        public bool FirstLogin() => LoginTimes == 1;

        /// <summary>
        /// 用户是否是会员
        /// </summary>
        /// <returns></returns>
        public PayCode PayCode
        {
            // `PayCode` is not cached; every read and write goes through `SettingService` with an
            // int cast.
            get => (PayCode) SettingService.PayCode;
            set => SettingService.PayCode = (int) value;
        }

        private const int PackageAddLiteTime = 8;

        /// <summary>
        /// Only `PayCode.Gold` counts as VIP.
        /// </summary>
        public bool IsVip()
        {
            bool isExp = false;
            if (PayCode == PayCode.Gold)
            {
                isExp = true;
            }
            return isExp;
        }
        
        /// <summary>
        /// 最大锁定次数
        /// </summary>
        private int MaxLiteLock
        {
            get => SettingService.MaxLiteLock;
            set => SettingService.MaxLiteLock = value;
        }
        
        /// <summary>
        /// 体验的次数
        /// </summary>
        public int NumOfRemainingExp
        {
            get
            {
                // The count is clamped at zero. For example, with `MaxLiteLock` at 3 and
                // `LiteLock` at 5, the difference is -2 and the method returns 0.
                int result = MaxLiteLock - LiteLock;
                
                return result >= 0 ? result : 0;
            }
        }
        
        /// <summary>
        /// 已使用锁定次数
        /// </summary>
        public int LiteLock
        {
            get => SettingService.LiteLock;
            set => SettingService.LiteLock = value;
        }

        /// <summary>
        /// 是否已使用锁定次数
        /// </summary>
        /// <returns></returns>
        public bool IsLiteLock(bool istip = true)
        {
            // Gold members are never locked. Others are locked once `LiteLock` reaches
            // `MaxLiteLock`; for example, 3 >= 3 returns true, and with `istip` set the VIP
            // interests GUI opens.
            bool isExp = false;
            if (PayCode == PayCode.Gold)
            {
                isExp = false;
            }
            else
            {
                isExp = LiteLock >= MaxLiteLock;
            }
            
            if (isExp && istip)
            {
                GuiManager.Instance.Open<VipInterestsGui>();
            }

            return isExp;
        }

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        public override void Loaded()
        {
            base.Loaded();
            // Saved values are copied into the service. Assigning `PayCode` writes the same value
            // back to `SettingService`.
            UserName = SettingService.UserName;
            Token = SettingService.Token;
            PayCode = (PayCode) SettingService.PayCode;
            LBSService.CityCode = SettingService.CityCode;
            LBSService.CityScenicsCode = SettingService.CityScenicsCode;
        }

        public string GetMaskUsername()
        {
            // Names shorter than 11 characters yield an empty string. Otherwise indices 3 to 6
            // become `*`, so "12345678901" turns into "123****8901".
            if (string.IsNullOrEmpty(UserName) || UserName.Length < 11)
            {
                return string.Empty;
            }

            var chars = new System.Text.StringBuilder(UserName);
            for(int i = 3; i <= 6; i++)
            {
                chars[i] = '*';
            }

            return chars.ToString();
        }

        /// <summary>
        /// This method is `async void`, so callers cannot await it and the response is discarded.
        /// </summary>
        public async void RequestVerificationCode(string phoneNumber)
        {
            var tmpDto = new getSMSDto(phoneNumber);
            await RestService.HttpPost<object>("/sms/verify-code/", tmpDto);
        }

        public async Task<LoginResultDto> LoginByCode(string username, string code)
        {
            var dto = new SMSLoginDto(username, code);
            var result = await RestService.HttpPost<LoginResultDto>("/sms/login", dto);
            
            // 对于返回结果为空，视为登录校验失败
            if (result != null)
            {
                if (result.status)
                {
                    SetLoginInfo(result.data);
                    return result.data;
                }
                else
                {
                    TipManager.Instance.Toast(result.message);
                }

                return null;
            }
            else
            {
                TipManager.Instance.Toast("注册登录失败，请退出重新登录！");
                return null;
            }
        }
        /// <summary>
        /// 是否已连接
        /// </summary>
        /// <returns></returns>
        public async Task<bool> IsClient()
        {
            // A null response counts as not connected; otherwise the response's `status` decides.
            var result = await RestService.HttpGet<object>("/check-connect", null);
            if (result!=null)
            {
                return result.status;
            }
            else
            {
               return false;
            }
        }
        /// <summary>
        /// 重新连接是否已重连
        /// </summary>
        /// <returns></returns>
        public async Task<bool> IsReClient()
        {
            // Same check as `IsClient`, but through `RestService.HttpReContion`.
            var result = await RestService.HttpReContion<object>("/check-connect", null);
            if (result != null)
            {
                return result.status;
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// 退出登录
        /// </summary>
        public async void Logout()
        {
            // Visitors are cleared locally right away. Other users are cleared only after the
            // server confirms logout; if it does not, nothing changes.
            if (!VisitorService.Instance.IsVisitor(false))
            {
                var reuslt = await RestService.HttpGet<object>("/user/logout", null);
                if (reuslt != null && reuslt.status)
                {
                    SocketHelper.Instance.Close();
                    LogoutClearData();
                }
            } else
            {
                LogoutClearData();
            }

        }
        //清除登陆数据
        public void LogoutClearData()
        {
            // `ClearLoginInfo` copies the default-constructed DTO's `access_token` into `Token`,
            // `RestService.Jwt` and `SettingService.Token`, and leaves `UserName` and `PayCode`
            // untouched. After that, `LogoutEvent` is published, all GUIs are released and the
            // login GUI opens.
            ClearLoginInfo(new LoginResultDto());
            Publish(new LogoutEvent());
            GuiManager.Instance.ReleaseAllGui();
            GuiManager.Instance.Open<LoginGui>();
        }
        /// <summary>
        /// Login state depends only on whether `Token` is non-empty.
        /// </summary>
        public bool IsLogin() => !string.IsNullOrEmpty(Token);

        /// <summary>
        /// 检查是否第三方账号是否需要绑定
        /// </summary>
        /// <param name="type"></param>
        /// <param name="thirdToken"></param>
        /// <returns></returns>
        public async Task<BoolDto> CheckThirdLogin(ThirdLoginType type, string thirdToken)
        {
            // The login type is sent as the string form of its integer enum value.
            var dto = new ThirdBindDto(((int) type).ToString(), thirdToken);
            var result = await RestService.HttpPost<BoolDto>("/third/check-bind", dto);
            if (result != null)
            {
                if (result.status)
                {
                    return result.data;
                }
                else
                {
                    TipManager.Instance.Toast(result.message);
                }

                return null;
            }
            else
            {
                TipManager.Instance.Toast("异常错误，请退出重新登录！");
                return null;
            }
        }
        
        /// <summary>
        /// 第三方登录
        /// </summary>
        /// <returns></returns>
        public async Task<LoginResultDto> LoginByThirdToken(ThirdLoginType type, string thirdToken)
        {
            var dto = new ThirdLoginDto(((int) type).ToString(), thirdToken);
            var result = await RestService.HttpPost<LoginResultDto>("/third/login", dto);
            if (result != null)
            {
                if (result.status)
                {
                    SetLoginInfo(result.data);
                    return result.data;
                }
                else
                {
                    TipManager.Instance.Toast(result.message);
                }

                return null;
            }
            else
            {
                TipManager.Instance.Toast("异常错误，请退出重新登录！");
                return null;
            }
        }

        /// <summary>
        /// 绑定第三方
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public async Task<LoginResultDto> LoginThirdBind(ThirdLoginType type, string thirdToken, string userName,string code)
        {
            // This posts to the same `/third/login` endpoint as `LoginByThirdToken`, as a
            // dictionary that adds `mobile` and `verify_code` to the type and openid.
            var dic = new Dictionary<string, string>();
            dic.Add("type", ((int) type).ToString());
            dic.Add("openid", thirdToken);
            dic.Add("mobile", userName);
            dic.Add("verify_code", code);
            var result = await RestService.HttpPost<LoginResultDto>("/third/login", dic);
            if (result != null)
            {
                if (result.status)
                {
                    SetLoginInfo(result.data);
                    return result.data;
                }
                else
                {
                    TipManager.Instance.Toast(result.message);
                }

                return null;
            }
            else
            {
                TipManager.Instance.Toast("手机绑定失败，请退出重新绑定！");
                return null;
            }
        }

        /// <summary>
        /// 设置登录信息
        /// </summary>
        private void SetLoginInfo(LoginResultDto loginResult)
        {
            // The token is set on `RestService.Jwt` so that later requests carry it. `expires_in`
            // and the current time are saved as `TokenTimeValid` and `LoginTime`, which
            // `TokenValid` compares.
            Token = loginResult.access_token;
            UserName = loginResult.mobile;
            RestService.Jwt = Token;
            LoginTimes = loginResult.login_times;

            PayCode = (PayCode) loginResult.is_vip;

            LoginNow = true;
            
            SettingService.UserName = UserName;
            SettingService.Token = Token;
            SettingService.TokenTimeValid = loginResult.expires_in.ToString();
            SettingService.PayCode = (int) PayCode;
            SettingService.LoginTime = TimeCycle.ConvertDateTimeToShortLong(System.DateTime.Now).ToString();
            MaxLiteLock = loginResult.try_num;
            LiteLock = loginResult.place_trigger_num;
            // 登录后需重置用户当前选中的路线
            SettingService.ChooseUserLineId = 0;
        }
        
        private void ClearLoginInfo(LoginResultDto loginResult)
        {
            Token = loginResult.access_token;
            RestService.Jwt = Token;
            SettingService.Token = Token;
        }

        /// <summary>
        /// Token是否有效
        /// </summary>
        /// <returns></returns>
        public bool TokenValid()
        {
            //默认为true
            if (string.IsNullOrEmpty(SettingService.TokenTimeValid))
            {
                // An empty `TokenTimeValid` counts as valid. Otherwise the token is valid while
                // the elapsed time is within the limit; for example, with a login time of 1000, a
                // limit of 7200 and a current time of 8000, 7000 <= 7200 gives true.
                return true;
            }
            long currentTime = TimeCycle.ConvertDateTimeToShortLong(System.DateTime.Now);
            Debugger.Log(currentTime);
            //当前时间 - 登录时间 <= token时限
            return currentTime - (long.Parse(SettingService.LoginTime)) <= (long.Parse(SettingService.TokenTimeValid));
        }

        /// <summary>
        /// 激活商品
        /// </summary>
        /// <param name="code"></param>
        public async Task<RedeemDto> ActivateGoodsByCode(string code)
        {
            var dto = new GoodsActivateDto(code);
            var result = await RestService.HttpPost<RedeemDto>("/goods/redeem-now", dto);
            // Unlike the login methods, a null response here returns null without a toast; only a
            // response whose `status` is false shows the server's message.
            if (result != null && result.status)
            {
                return result.data;
            }

            if (result != null)
            {
                TipManager.Instance.Toast(result.message);
            }

            return null;
        }    
        
        /// <summary>
        /// 获取用户会员信息
        /// </summary>
        /// <returns></returns>
        public async Task<UserStateDto> GetUserStateDto()
        {
            var result = await RestService.HttpGet<UserStateDto>("/user/get-user-status", null);
            // A null result is treated as no data, as in the other requests in this class.
            if (result != null && result.status)
            {
                if (result.data != null)
                {
                    // The membership change is detected before `PayCode` is overwritten.
                    // `MaxLiteLockEvent` is published only when membership changed, and only after
                    // both counters have been updated.
                    bool isFire = PayCode != result.data.is_vip;
                    PayCode = result.data.is_vip;

                    MaxLiteLock = result.data.try_num;
                    LiteLock = result.data.place_trigger_num;
                    
                    if (isFire)
                    {
                        Publish(new MaxLiteLockEvent());
                    }
                }
            }

            return result?.data;
        }
        
    }
}
