using System;
using UnityEngine;
using uFrame.Attributes;
using UniRx;
using uFrame.Json;
using uFrame.MVVM;
using TaldeTec;

namespace TaldeTec {
    /// <summary>
    /// 显示奖品
    /// </summary>
    public class OpenShowAwardEvent : OpenShowAwardEventBase 
    {
        /// <summary>
        /// 奖ID
        /// </summary>
        public int ItemId;

        /// <summary>
        /// 开奖时间
        /// </summary>
        public DateTime? Time;

        /// <summary>
        /// 是否背包调用
        /// </summary>
        public bool IsPackag;
    }
}
