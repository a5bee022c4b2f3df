/// <summary>
/// 通用文字：弹窗标题、价格电话等格式、分享文案
/// </summary>
public static class GeneralText
{
    public const string PopTitle1 = "温馨提示";

    /// <summary>
    /// Format strings for string.Format: a price with a currency sign, a sold count, a name with a
    /// quantity, a stop number and a suggested play time.
    /// </summary>
    public const string PriceFormat = "¥{0}";
    public const string SaleFormat = "已售{0}";
    public const string MultipliedFormat = "{0} x{1}";
    public const string OrderFormat = "第{0}站";
    public const string PayTimeFormat = "建议游玩{0}";

    /// <summary>
    /// Placing a number in {0} forms a tel: URI for dialing.
    /// </summary>
    public const string PhoneFormat = "tel:{0}";
    public const string FensaBexPhoneNumber = "400-000-0000";
    /// <summary>
    /// 手机号：1 开头的 11 位数字
    /// </summary>
    public const string Begin_mobile_phone = @"^1[3-9]\d{9}$";

    /// <summary>
    /// Messages for when a code exchange succeeds or fails.
    /// </summary>
    public const string ExchangeSucceedString = "兑换成功";
    public const string ExchangeFailString = "兑换失败";

    public const string DownloadURL = "http://develop.fensabex.example/download";
    public const string ShareFileName = "share_icon.png";
    public const string ShareTitle0 = "一起来游景区";
    public const string ShareText0 = "下载 App，跟着语音导览游景区，收集人物，领取奖品";
    /// <summary>
    /// {0}：套餐名
    /// </summary>
    public const string ShareTitle1 = "送你一份「{0}」";
    /// <summary>
    /// {0}：下载地址，{1}：兑换码
    /// </summary>
    public const string ShareText1 = "下载 App：{0}，输入兑换码 {1} 即可领取";
    /// <summary>
    /// {0}：兑换码
    /// </summary>
    public const string ShareText2 = "下载 App 后输入兑换码 {0} 即可领取";
    /// <summary>
    /// {0}：下载地址，{1}：兑换码
    /// </summary>
    public const string ServerShareText1 = "下载 App：{0}，输入兑换码 {1} 即可领取";
    /// <summary>
    /// {0}：兑换码
    /// </summary>
    public const string ServerShareText2 = "下载 App 后输入兑换码 {0} 即可领取";

    /// <summary>
    /// Looked up by digit value, so the entries must stay in order from zero to nine.
    /// </summary>
    private static readonly string[] Digits = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };

    /// <summary>
    /// 数字转中文：1 → 一，10 → 十，12 → 十二，25 → 二十五
    /// </summary>
    public static string NumberToChinese(int number)
    {
        if (number < 0)
        {
            // Negative numbers get a prefix and recurse on the magnitude, so -3 yields the prefix
            // followed by 三.
            return "负" + NumberToChinese(-number);
        }
        if (number < 10)
        {
            return Digits[number];
        }
        if (number < 100)
        {
            var tens = number / 10;
            var ones = number % 10;
            // The tens digit is dropped when it is 1 and the ones digit when it is 0, so 11 gives
            // 十一 and 30 gives 三十.
            return (tens == 1 ? "" : Digits[tens]) + "十" + (ones == 0 ? "" : Digits[ones]);
        }
        // Numbers of 100 and above stay in Arabic digits.
        return number.ToString();
    }
}
