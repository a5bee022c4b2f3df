/*
 * Declares payment-related data shapes: a purchasable plan, the user's VIP state, the fields of a
 * prepay order, a gift-card redemption result and a signed device report. The only logic is
 * PayInfoDto.vipValidityTime, which turns the validity in days into a label shown to the user.
 */
using UnityEngine;

namespace TaldeTec {
    /// <summary>
    /// 支付信息
    /// </summary>
    public class PayInfoDto {

        public string code { get; set; }

        public string name { get; set; }

        public string desc { get; set; }

        public float price { get; set; }

        public float market_price { get; set; }

        /// <summary>
        /// 天
        /// </summary>
        public int vip_validity_time { get; set; }
        /// <summary>
        /// Chooses a label by range. Zero or negative days return 永久. Days 1 to 30 return the count
        /// plus 天. Anything larger becomes months, using float division by 30 formatted to one
        /// decimal, plus 月. For 31 to 364 days only the months are used, so 45 gives 1.5 and then
        /// 1.5月. From 365 days up, the whole years from integer division are added to the month
        /// figure, so 365 gives 1 + 12.1666 and then 13.2月.
        /// </summary>
        public string vipValidityTime {
            get {
                string showStr = "";
                if (vip_validity_time <= 0) {
                    showStr = "永久";
                    return showStr;
                }
                if (vip_validity_time <= 30) {
                    return vip_validity_time + "天";
                }
                if (vip_validity_time / 365 >= 1) {
                    showStr = (vip_validity_time / 365 + vip_validity_time * 1.0f / 30.0f).ToString();
                } else {
                    showStr = (vip_validity_time * 1.0f / 30.0f).ToString();
                }
                // The float goes to a string and is parsed back before the one-decimal format.
                // Both ToString and float.Parse use the current culture here.
                return float.Parse(showStr).ToString("f1") + "月";
            }

        }
    }

    /// <summary>
    /// 用户状态
    /// </summary>
    public class UserStateDto {

        /// <summary>
        /// vip等级
        /// </summary>
        public PayCode is_vip { get; set; }

        /// <summary>
        /// 试用次数
        /// </summary>
        public int try_num { get; set; }

        /// <summary>
        /// 已触发景点次数
        /// </summary>
        public int place_trigger_num { get; set; }
    }

    /// <summary>
    /// 获取到的商品订单预支付Dto
    /// </summary>
    public class WxPayOrderDto {

        /// <summary>
        /// 应用ID
        /// </summary>
        public string AppId { get; set; }

        public string PartnerId { get; set; }

        /// <summary>
        /// 预支付交易会话ID
        /// </summary>
        public string PrepayId { get; set; }

        public string Package { get; set; }

        /// <summary>
        /// 时间戳
        /// </summary>
        public string Timestamp { get; set; }

        /// <summary>
        /// 随机字符串
        /// </summary>
        public string Noncestr { get; set; }

        /// <summary>
        /// 签名
        /// </summary>
        public string Sign { get; set; }
    }


    /// <summary>
    /// 兑换礼品卡返回
    /// </summary>
    public class RedeemDto {
        public bool result { get; set; }
        /// <summary>
        /// Nullable, so a redemption result can come back without a VIP status.
        /// </summary>
        public int? vip_status { get; set; }
    }

    public class UserReportDto {

        /// <summary>
        /// 用户渠道应用名
        /// </summary>
        public string channel { get; set; }

        /// <summary>
        /// 用户app版本
        /// </summary>
        public string version { get; set; }

        public string device_model { get; set; }

        /// <summary>
        /// 设备名称
        /// </summary>
        public string device_name { get; set; }

        /// <summary>
        /// 设备系统名称
        /// </summary>
        public string system { get; set; }

        /// <summary>
        /// unix时间戳
        /// </summary>
        public string timestamp_str { get; set; }

        /// <summary>
        /// 用户缓存日志数据，一般为大Json
        /// </summary>
        public string content { get; set; }

        /// <summary>
        /// 签名
        /// </summary>
        public string sign { get; set; }
    }
}
