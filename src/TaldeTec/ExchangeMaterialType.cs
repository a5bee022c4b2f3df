using UnityEngine;

/// <summary>
/// 兑换所需物资类型
/// </summary>
namespace TaldeTec
{
    public enum ExchangeMaterialType
    {
        /// <summary>
        /// The single member, Figure, is 0, which is also the default value.
        /// </summary>
        Figure, //人物篇
    }
}
