/*
 * Attribute that attaches a display title to an enum field. It only stores the string given to its
 * constructor.
 */
using System;

namespace FensaBex.Common
{
    /// <summary>
    /// 枚举值的显示名称
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumTitleAttribute : Attribute
    {
        public string Title { get; private set; }

        public EnumTitleAttribute(string title)
        {
            Title = title;
        }
    }
}
