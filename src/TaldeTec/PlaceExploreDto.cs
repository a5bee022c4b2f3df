namespace TaldeTec {
    /// <summary>
    /// Links a place to its explore, together with the background text.
    /// </summary>
    public class PlaceExploreDto {

        public int id { get; set; }

        /// <summary>
        /// 景点id
        /// </summary>
        public int place_id { get; set; }

        /// <summary>
        /// 探索id
        /// </summary>
        public int explore_id { get; set; }

        /// <summary>
        /// 背景介绍
        /// </summary>
        public string intro { get; set; }
    }
}
