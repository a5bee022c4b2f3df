/*
 * Holds the data shapes for an exploration entry, a wrapper that pairs it with a figure list,
 * single figure entries and team-member entries. The types only carry data. The one computed
 * member is ExploreDto.PosInUnityMapUI, which turns the stored map position string into a display
 * form through the shared UnityMapPosService singleton.
 */
using System.Collections.Generic;
using FensaBex.Common;

namespace TaldeTec {

    public class ExploreDto {
        public int id { get; set; }

        public string name { get; set; }

        public string icon_name { get; set; }

        public string intro { get; set; }

        public string pos_in_unity_map { get; set; }

        /// <summary>
        /// This value is computed on every read and never stored. It passes pos_in_unity_map with a
        /// fixed first argument of 0 to UnityMapPosService.Instance.GetUnityMapPosByGps, so the
        /// service singleton must be usable whenever any code reads this property.
        /// </summary>
        public string PosInUnityMapUI {
            get {
                return UnityMapPosService.Instance.GetUnityMapPosByGps(0, pos_in_unity_map);
            }
        }

        public string together { get; set; }

        /// <summary>
        /// 1 景点类型 2文艺演出 3观光巴士
        /// </summary>
        public ExploreType type { get; set; }

        public string complete_intro { get; set; }

        public string place_theme_image { get; set; }

        public List<AwardResult> award { get; set; }

        public string is_free { get; set; }

        public string tag { get; set; }

        /// <summary>
        /// PoiWinType
        /// </summary>
        public PoiWinType poi_win_type { get; set; }

        /// <summary>
        /// PointInfoWinType
        /// </summary>
        public PointInfoWinType point_info_win_type { get; set; }
        public List<FigureResultDto> figures { get; set; }//探索下获得的景点相关图鉴，到图鉴中查询对应景点id及图鉴id找对应图鉴。
        public bool is_complete { get; set; }//是否完成探索 是true 否false
    }

    public class ExploreItemDto {
        /// <summary>
        /// 探索信息
        /// </summary>
        public ExploreDto Explore { get; set; }

        /// <summary>
        /// SimpleFigure列表
        /// </summary>
        public List<ExploreFigure> SimpleFigures { get; set; }
    }

    public class ExploreFigure {
        /// <summary>
        /// 景点Id
        /// </summary>
        public int FigureId { get; set; }

        /// <summary>
        /// 图标地址
        /// </summary>
        public string IconName { get; set; }

        /// <summary>
        /// 是否已获得
        /// </summary>
        public bool IsGot { get; set; }
    }

    /// <summary>
    /// Links one team-member figure to an exploration through explore_id, with a picture and its
    /// display text.
    /// </summary>
    public class ExplorePersonDto {

        /// <summary>
        /// 战队成员id
        /// </summary>
        public int person_figure_id { get; set; }

        /// <summary>
        /// 探索id
        /// </summary>
        public int explore_id { get; set; }

        /// <summary>
        /// 战队图片
        /// </summary>
        public string person_picture { get; set; }

        /// <summary>
        /// 战队成员名称
        /// </summary>
        public string content { get; set; }
    }
}
