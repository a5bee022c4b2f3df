using System;
using UnityEngine;
using uFrame.Attributes;
using UniRx;
using uFrame.Json;
using uFrame.MVVM;
using TaldeTec;

namespace TaldeTec {
    /// <summary>
    /// Set展示奖品
    /// </summary>
    public class SetShowAwardEvent : SetShowAwardEventBase 
    {
        /// <summary>
        /// 奖ID
        /// </summary>
        public int ItemId;

        /// <summary>
        /// 开奖时间
        /// </summary>
        public DateTime? Time;
    }
}
