/*
 * Reads an enum value's Description attribute through reflection, falling back to the value's
 * name.
 */
using System;
using System.ComponentModel;

namespace TaldeTec
{
    /// <summary>
    /// 枚举值的描述（Description 特性），没有时为枚举名
    /// </summary>
    public static class EnumExtensions
    {
        public static string GetDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            // A value with no named field, such as (AudioClips)5, whose ToString is "5", gives a
            // null field and falls back to ToString.
            var attributes = field == null ? null : (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes != null && attributes.Length > 0 ? attributes[0].Description : value.ToString();
        }
    }
}
