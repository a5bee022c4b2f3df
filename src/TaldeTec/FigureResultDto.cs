/*
 * Records for figures and figure sets. FigureResultDto describes one figure: images, texts, type,
 * the exploration it belongs to and whether it is obtained. FigureStateResultDto carries the
 * completion and check flags for one figure. FigureSetmealDetailResultDto combines a set's summary
 * with its figures and its reward tiers. In each reward tier, receive_type is the only stored
 * claim state, and isGot and canGet are both read from it.
 */
using System.Collections.Generic;

namespace TaldeTec
{
    /// <summary>
    /// 图鉴结果
    /// </summary>
    public class FigureResultDto 
    {
        // 图鉴唯一Id
        public int id { set; get; }

        // 图鉴套装名称
        public string name { set; get; }

        // 图鉴介绍
        public string intro { set; get; }

        // 图鉴详细说明
        public string explain { set; get; }

        // 图鉴图片
        public string figure_picture { set; get; }

        // 图鉴圆形图片
        public string circle_icon { set; get; }

        // 图鉴分享图片
        public string share_image { set; get; }

        // 图鉴虚化背景图片
        public string back_picture { set; get; }
        //分享出来的图片2
        public string detail_images { set; get; }
        /// <summary>
        /// 图鉴图片标签(普通图鉴、揭秘图片、尾页图片)
        /// </summary>
        public string figure_label { set; get; }
        /// <summary>
        /// 图鉴类型（1：道具；2：路线；3：人物）
        /// </summary>
        public FigureType figure_type { set; get; }
        /// <summary>
        /// 图鉴所属的探索线路 Id
        /// </summary>
        public int explore_id { set; get; }
        /// <summary>
        /// 图鉴所属的探索线路图片
        /// </summary>
        public string explore_image { set; get; }
        /// <summary>
        /// 图鉴所属的探索线路名称
        /// </summary>
        public string explore_name { set; get; }

        // 是否已经获取

        public bool is_obtain { set; get; }

        //地图坐标
        public string pos_in_unity { set; get; }

        /// <summary>
        /// Check flag kept alongside is_obtain; FigureStateResultDto carries the same pair as
        /// is_complete and is_check.
        /// </summary>
        public bool is_check { set; get; }

        public string icon_for_set_meal { set; get; }

        public string brief { set; get; }
        public string intro_origin { set; get; }
        public string audio { set; get; }
    }

    /// <summary>
    /// 图鉴状态
    /// </summary>
    public class FigureStateResultDto 
    {
        /// <summary>
        /// Per-figure state keyed by figure id and exploration id.
        /// </summary>
        public int figure_id { set; get; }

        public int explore_id { set; get; }
        public bool is_complete { set; get; }
        public bool is_check { set; get; }

    }


    /// <summary>
    /// 图鉴套餐的详情的结果
    /// </summary>
    public class FigureSetmealDetailResultDto 
    {
        // 图鉴套餐的唯一Id
        public int package_id { set; get; }
       /// <summary>
       /// Same summary fields as FigurePackage, but the background member is spelled background
       /// rather than backGround.
       /// </summary>
       public string name { set; get; }
        public string cover { set; get; }
        public string background { set; get; }
        public int level { set; get; }
        public int figures_count { set; get; }
        public int figures_user_count { set; get; }
        /// <summary>
        /// The figures that belong to this set.
        /// </summary>
        public List<FigureResultDto> figures { set; get; }
        /// <summary>
        /// Reward tiers of the set; each tier holds its threshold, its awards and its claim state.
        /// </summary>
        public List<PackageAward> package_awards { set; get; }
    }


    /// <summary>
    /// 图鉴套餐的奖励
    /// </summary>
    public class PackageAward 
    {
        /// <summary>
        /// One reward tier of a figure set, reached when the set's completion meets
        /// condition_value.
        /// </summary>
        public int package_award_id { set; get; }
        /// <summary>
        /// 图鉴套餐的唯一Id
        /// </summary>
        public int figure_package_id { set; get; }
        /// <summary>
        /// 领取的完成度
        /// </summary>
        public int step { set; get; }
        /// <summary>
        /// 达成条件的阈值（完成度）
        /// </summary>
        public int condition_value { set; get; }

        /// <summary>
        /// 奖励数组
        /// </summary>

        public List<AwardResult> awards { set; get; }

        /// <summary>
        /// 领取状态对象
        /// </summary>
     
        public ReceiveType receive_type { set; get; }

        /// <summary>
        /// Derived from receive_type and true only when it equals ReceiveType.IsGot.
        /// </summary>
        public bool isGot
        {
            get
            {
                return receive_type == ReceiveType.IsGot;
            }
            // The empty setter discards assigned values, so writing isGot never changes what it
            // returns.
            set { }
        }

        /// <summary>
        /// True only for ReceiveType.CanGet; because one receive_type value drives both, isGot and
        /// canGet are never true together.
        /// </summary>
        public bool canGet
        {
            get
            {
                return receive_type == ReceiveType.CanGet;
            }
        }

    }













}
