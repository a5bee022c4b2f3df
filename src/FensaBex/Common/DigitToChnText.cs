/*
 * Turns text holding an integer into Chinese numerals by parsing it and passing the number to
 * GeneralText.NumberToChinese.
 */
namespace FensaBex.Common
{
    /// <summary>
    /// 数字文本转中文数字：“1” → 一，“12” → 十二（同 GeneralText.NumberToChinese）
    /// </summary>
    public static class DigitToChnText
    {
        /// <summary>
        /// 不是整数的文本原样返回
        /// </summary>
        public static string Convert(string digit)
        {
            int number;
            // Null, empty, "1.5" or text beyond the int range fails the parse and is returned
            // unchanged.
            if (!int.TryParse(digit, out number))
            {
                return digit;
            }
            return GeneralText.NumberToChinese(number);
        }
    }
}
