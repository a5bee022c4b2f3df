using System.Collections.Generic;

namespace TaldeTec {
    #region 套餐详情
    /// <summary>
    /// 兑换码详情
    /// </summary>
    public class PackageCodeDetails {
        /// <summary>
        /// 优惠券名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 兑换码
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// 是否已经核销
        /// </summary>
        public bool is_use { get; set; }
    }

    /// <summary>
    /// 详情
    /// </summary>
    public class PackageItem {
        /// <summary>
        /// id
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public int num { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string unit { get; set; }

        /// <summary>
        /// 套餐详情类型。1：景点，2：公共图层（商铺），3：门票，4：优惠券，5：实物
        /// </summary>
        public int type { get; set; }

        /// <summary>
        /// 公共图层 id，当type为2的时候此字段表示景区公共图层id
        /// </summary>
        public int public_place_id { get; set; }
    }

    /// <summary>
    /// 套餐信息查看
    /// </summary>
    public class TravelPackage {
        /// <summary>
        /// 套餐数量 
        /// </summary>
        public int package_num { get; set; }
        /// <summary>
        /// 套餐名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 套餐icon
        /// </summary>
        public string icon { get; set; }
    }

    /// <summary>
    /// 详情
    /// </summary>
    public class PackageDetail {
        /// <summary>
        /// 服务名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 服务简介 
        /// </summary>
        public string intro { get; set; }
        /// <summary>
        /// 服务说明
        /// </summary>
        public string desc { get; set; }
        /// <summary>
        /// 服务照片
        /// </summary>
        public List<string> gallery { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public string num { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string unit { get; set; }
    }

    #endregion
}
