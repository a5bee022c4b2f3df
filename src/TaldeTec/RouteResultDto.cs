namespace TaldeTec {
    /// <summary>
    /// 线路返回
    /// </summary>
    public class RouteResultDto {

        /// <summary>
        /// id
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 简介
        /// </summary>
        public string intro { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public string image_name { get; set; }

        /// <summary>
        /// 推荐时间
        /// </summary>
        public string recommend_time { get; set; }

        /// <summary>
        /// 第一个景点的地图上的位置
        /// </summary>
        public string first_pos_in_unity_map { get; set; }

        /// <summary>
        /// 套餐详情大图
        /// </summary>
        public string set_meal_detail_image { get; set; }

        /// <summary>
        /// 线路图片
        /// </summary>
        public string background_name { get; set; }

        /// <summary>
        /// 套餐图片
        /// </summary>
        public string figure_set_meal_image { get; set; }

        /// <summary>
        /// 排序，越小越前
        /// </summary>
        public int order { get; set; }

        /// <summary>
        /// 是否是周边路线
        /// </summary>
        public bool is_around { get; set; }

        /// <summary>
        /// 是否是默认的线路
        /// </summary>
        public bool is_default { get; set; }
    }
}
