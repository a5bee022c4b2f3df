/*
 * Holds the data shapes for the login API. These are the login result, with its token, lifetime,
 * login count and trial counts, and small request bodies for asking for an SMS code, logging in
 * with a code, checking a third-party binding and activating goods with a code.
 */
namespace TaldeTec
{
    /// <summary>
    /// 登录结果（短信登录、第三方登录）
    /// </summary>
    public class LoginResultDto
    {
        public string access_token { get; set; }
        /// <summary>
        /// 有效时长（秒）
        /// </summary>
        public long expires_in { get; set; }
        public string mobile { get; set; }
        /// <summary>
        /// 登录次数，1 为首次登录
        /// </summary>
        public int login_times { get; set; }
        /// <summary>
        /// 会员等级（PayCode）
        /// </summary>
        public int is_vip { get; set; }
        /// <summary>
        /// 可试用景点数
        /// </summary>
        public int try_num { get; set; }
        /// <summary>
        /// 已试用景点数
        /// </summary>
        public int place_trigger_num { get; set; }
    }

    /// <summary>
    /// 获取短信验证码
    /// </summary>
    public class getSMSDto
    {
        public string mobile { get; set; }

        /// <summary>
        /// Each request body gets its fields through a constructor. Because of that, none of these
        /// classes has a parameterless constructor, and code that needs one cannot create them.
        /// </summary>
        public getSMSDto(string mobile)
        {
            this.mobile = mobile;
        }
    }

    /// <summary>
    /// 短信验证码登录
    /// </summary>
    public class SMSLoginDto
    {
        public string mobile { get; set; }
        public string verify_code { get; set; }

        /// <summary>
        /// Mobile comes first, then the code; both are strings, so swapping the arguments still
        /// compiles.
        /// </summary>
        public SMSLoginDto(string mobile, string verifyCode)
        {
            this.mobile = mobile;
            verify_code = verifyCode;
        }
    }

    /// <summary>
    /// 第三方账号是否已绑定
    /// </summary>
    public class ThirdBindDto
    {
        public string type { get; set; }
        public string openid { get; set; }

        public ThirdBindDto(string type, string openid)
        {
            this.type = type;
            this.openid = openid;
        }
    }

    /// <summary>
    /// 兑换码激活商品
    /// </summary>
    public class GoodsActivateDto
    {
        public string code { get; set; }

        public GoodsActivateDto(string code)
        {
            this.code = code;
        }
    }
}
