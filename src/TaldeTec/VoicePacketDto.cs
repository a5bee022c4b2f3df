/*
 * Serializable voice packet record holding audio paths, exploration data and a map position
 * string.
 */
using System;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.Networking;

namespace TaldeTec
{
    /*----------------------------------------语音包dto------------------------------------------*/
    [Serializable]
    public class VoicePacketDto
    {
        public int id { set; get; }
        public string name { set; get; }
        public ArrivePoiType type { set; get; }
        public string pos_in_unity_map { set; get; }

        /// <summary>
        /// Computed on every read by passing 0 and pos_in_unity_map to UnityMapPosService.Instance;
        /// the result is not stored.
        /// </summary>
        public string PosInUnityMapUI
        {
            get
            {
                return UnityMapPosService.Instance.GetUnityMapPosByGps(0,pos_in_unity_map);
            }
        }
        
        public string commentary_audio { set; get; }
        public string arrive_audio { set; get; }
        public string next_audio { set; get; }
        public bool is_explore { set; get; }
        public int explore_id { set; get; }
        public string content { set; get; }
    }
}
