/*
 * Share reward data with an array of ShareAward entries and a status flag; it extends DtoInfo and
 * has no logic.
 */
using System;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.Networking;

namespace TaldeTec
{
    /*----------------------------------------分享获得奖励dto------------------------------------------*/
    [Serializable]
    public class ShareAwardDto:DtoInfo
    {
        public ShareAward[] awards { set; get; }
        public bool status { set; get; }
    }
}
