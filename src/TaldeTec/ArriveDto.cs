#region Using Directives

using FensaBex.Common;
using uFrame.MVVM.Services;

#endregion



namespace TaldeTec
{
    /// <summary>
    /// 巡游音频的类型
    /// </summary>
    public class ArriveDto
    {
        /// <summary>
        /// 唯一标识
        /// </summary>
        public int id { set; get; }
        /// <summary>
        /// 点位名称
        /// </summary>
        public string name { set; get; }
        /// <summary>
        /// 点位类型 1：点位 2：景点
        /// </summary>
        public ArrivePoiType type { set; get; }
        /// <summary>
        /// Unity下地图坐标
        /// </summary>
        public string pos_in_unity_map { set; get; }

        /// <summary>
        /// Computed again on every read through UnityMapPosService, with 0 as its first argument.
        /// Avoid reading it in hot loops.
        /// </summary>
        public string PosInUnityMapUI => UnityMapPosService.Instance.GetUnityMapPosByGps(0, pos_in_unity_map);

        /// <summary>
        /// 讲解的URL
        /// </summary>
        public string commentary_audio { set; get; }
        /// <summary>
        /// 提示的URL
        /// </summary>
        public string arrive_audio { set; get; }
        /// <summary>
        /// 是否探索
        /// </summary>
        public bool is_explore { set; get; }
    }
}
