using System.Collections.Generic;
using UnityEngine;
using System.Text;
using FensaBex.Common;
namespace TaldeTec {
    public class PackageCommentDto {
        /// <summary>
        /// 线路评价id
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 用户id
        /// </summary>
        public int user_id { get; set; }
        /// <summary>
        /// 用户名
        /// </summary>
        public string user_name { get; set; }
        /// <summary>
        /// 用户头像
        /// </summary>
        public string icon_name { get; set; }
        /// <summary>
        /// 线路评价内容
        /// </summary>
        public string content { get; set; }
        /// <summary>
        /// 1-5星级评价
        /// </summary>
        public int star { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string created_at { get; set; }
    }
    /// <summary>
    /// Package detail. Prices come as a float for price and as a string for market_price.
    /// </summary>
    public class PackageTourInfoDto {
        /// <summary>
        /// 套餐id
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 套餐名
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 商品售价
        /// </summary>
        public float price { get; set; }
        /// <summary>
        /// 供应商名称
        /// </summary>
        public string supplier_name { get; set; }
        /// <summary>
        /// 市场价
        /// </summary>
        public string market_price { get; set; }
        /// <summary>
        /// 供应商副标题
        /// </summary>
        public string title { get; set; }
        /// <summary>
        /// 供应商简介
        /// </summary>
        public string intro { get; set; }
        /// <summary>
        /// 图片链接
        /// </summary>
        public string image { get; set; }
        /// <summary>
        /// 标签
        /// </summary>
        public string [] tag { get; set; }
        /// <summary>
        /// 已售数量
        /// </summary>
        public int sale_num { get; set; }
        /// <summary>
        /// 关联的旅游套餐id
        /// </summary>
        public int travel_package_id { get; set; }
        /// <summary>
        /// 评价总数量
        /// </summary>
        public int comment_count { get; set; }
        /// <summary>
        /// 行程时长
        /// </summary>
        public string duration { get; set; }
        /// <summary>
        /// 使用规则
        /// </summary>
        public string use_rule { get; set; }
        /// <summary>
        /// 线路有效时间起始日期
        /// </summary>
        public string start_time { get; set; }
        /// <summary>
        /// 是否可购买
        /// </summary>
        public bool is_sale { get; set; }
        /// <summary>
        /// 线路有效时间截止日期
        /// </summary>
        public string end_time { get; set; }
        /// <summary>
        /// 商品须知
        /// </summary>
        public string notice { get; set; }
        /// <summary>
        /// 行程大纲
        /// </summary>
        public string outline { get; set; }
        /// <summary>
        /// 订单使用规则
        /// </summary>
        public string package_use { get; set; }
        /// <summary>
        /// 图片链接数组
        /// </summary>
        public string [] gallery { get; set; }
        /// <summary>
        /// 旅游套餐图片链接
        /// </summary>
        public string [] travel_package_image { get; set; }
        /// <summary>
        /// 商品内容
        /// </summary>
        public PackageContent [] content { get; set; }
        /// <summary>
        /// Rich text for the package contents, rebuilt on every read. Each item shows as "name(num
        /// unit)" followed by an optional desc in a size-22 block. For example, {name 门票, num 2,
        /// unit 张, no desc} gives "门票(2张)\n&lt;size=22&gt;&lt;/size&gt;\n". A null content gives an
        /// empty string.
        /// </summary>
        public string contentStr {
            get {
                var sb = new StringBuilder();
                if (content != null) {
                    for (int i = 0; i < content.Length; i++) {
                        var item = content[i];
                        // The size tag is opened for every item, even without a desc, so that each
                        // one is closed below.
                        sb.Append($"{item.name}({item.num}{item.unit})\n<size=22>");
                        // A null or empty desc leaves the size block empty instead of adding blank
                        // lines.
                        if (!string.IsNullOrEmpty(item.desc)) {
                            sb.Append($"\n{item.desc}\n");
                        }
                        sb.Append("</size>\n");
                    }
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// 温馨提示
        /// </summary>
        public string suggestion { get; set; }
    }

    public class PackageContent {

        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string desc { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public int num { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string unit { get; set; }

        /// <summary>
        /// 商品
        /// </summary>
        public PackageContentGood [] goods { get; set; }
    }

    /// <summary>
    /// Goods entry inside a package content item. Only the name is carried.
    /// </summary>
    public class PackageContentGood {

        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }
    }

    /// <summary>
    /// 旅游线路详情
    /// </summary>
    public class PackageTourDetail {

        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string unit { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public int num { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public PackageTourDetailType type { get; set; }

        /// <summary>
        /// 线路
        /// </summary>
        public PackageTourDetailGood [] goods { get; set; }
    }

    /// <summary>
    /// 线路
    /// </summary>
    public class PackageTourDetailGood {

        public int id { get; set; }

        public string name { get; set; }

        public string unit { get; set; }

        /// <summary>
        /// 标签
        /// </summary>
        public string [] tag { get; set; }

        /// <summary>
        /// 图片数组
        /// </summary>
        public List<string> gallery { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string desc { get; set; }

        /// <summary>
        /// 景点
        /// </summary>
        public PackageTourDetailGoodPlace place { get; set; }

        /// <summary>
        /// 景点探索
        /// </summary>
        public PackageTourDetailGoodPlaceExplore place_explore { get; set; }

        /// <summary>
        /// 商家信息
        /// </summary>
        public PackageTourDetailGoodStore store { get; set; }
    }

    /// <summary>
    /// Store linked to a package good. public_place_id links it to a public facility record.
    /// </summary>
    public class PackageTourDetailGoodStore {

        /// <summary>
        /// 店铺id
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 详细地址
        /// </summary>
        public string address { get; set; }

        /// <summary>
        /// 公共场所id
        /// </summary>
        public int public_place_id { get; set; }
    }

    public class PackageTourDetailGoodPlace {

        public int id { get; set; }

        public string name { get; set; }

        public string address { get; set; }
    }

    /// <summary>
    /// Only the explore id is carried. The full explore record is looked up separately.
    /// </summary>
    public class PackageTourDetailGoodPlaceExplore {

        public int explore_id { get; set; }
    }
}
