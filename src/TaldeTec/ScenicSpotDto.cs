using System.Collections.Generic;
using FensaBex.Common;

namespace TaldeTec {
    /// <summary>
    /// 景区总览返回
    /// </summary>
    public class GeneralSituationDto {
        /// <summary>
        /// Id
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 景区id
        /// </summary>
        public int scenic_id { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 封面图
        /// </summary>
        public string cover { get; set; }

        /// <summary>
        /// 简介
        /// </summary>
        public string intro { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string address { get; set; }

        /// <summary>
        /// 营业时间
        /// </summary>
        public string open_time { get; set; }

        /// <summary>
        /// Video link for the scenic overview.
        /// </summary>
        public string video { get; set; }

        /// <summary>
        /// 内容列表
        /// </summary>
        public string json { get; set; }
    }

    /// <summary>
    /// 景区详情
    /// </summary>
    public class ScenicSpotDto {
        /// <summary>
        /// Scenic area detail with names in PascalCase.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 景区名称
        /// </summary>
        public string SceneName { get; set; }

        /// <summary>
        /// 简介
        /// </summary>
        public string Intro { get; set; }

        /// <summary>
        /// 图标
        /// </summary>
        public string IconName { get; set; }

        /// <summary>
        /// 标签
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// 开放时间
        /// </summary>
        public string Time { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }
    }

    /// <summary>
    /// 搜索推荐返回
    /// </summary>
    public class ScenicSpotPlaceDto {

        /// <summary>
        /// 景点id
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 景点名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 景点图片
        /// </summary>
        public string ticket_cover { get; set; }
        /// <summary>
        /// 点赞数
        /// </summary>
        public int like_num { get; set; }
        /// <summary>
        /// 评论数
        /// </summary>
        public int comment_num { get; set; }
        /// <summary>
        /// 是否点赞
        /// </summary>
        public bool is_love { get; set; }
        /// <summary>
        /// 商品标签
        /// </summary>
        public string labels { get; set; }
    }

    /// <summary>
    /// Ticket for a scenic spot. The price property is named Pirce, and that name is what gets
    /// bound.
    /// </summary>
    public class ScenicSpotTicketDto {
        public int Id { get; set; }

        public int SceneId { get; set; }

        public string SceneName { get; set; }

        public string IconName { get; set; }

        public string DetailImageName { get; set; }

        public string SceneIntro { get; set; }

        public string Attention { get; set; }

        public bool IsOnSell { get; set; }

        public float Pirce { get; set; }
    }

    /// <summary>
    /// Video entry for a scenic spot.
    /// </summary>
    public class ScenicSpotVideoDto {
        public int Id { get; set; }

        public string Intro { get; set; }

        public string Detail { get; set; }

        public string Video { get; set; }
    }

    /// <summary>
    /// Cover for a scenic atlas.
    /// </summary>
    public class AtlasCoverDto {
        /// <summary>
        /// 景区合集id
        /// </summary>
        public int atlas_id { get; set; }

        /// <summary>
        /// 景区名称
        /// </summary>
        public string title { get; set; }

        /// <summary>
        /// 封面图
        /// </summary>
        public string cover { get; set; }
    }
    /// <summary>
    /// One picture in an atlas, linked to a place.
    /// </summary>
    public class AtlasUnitDto {

        public int id { get; set; }

        public int scenic_atlas_id { get; set; }

        public string picture { get; set; }

        public int place_id { get; set; }

        public string place_name { get; set; }
    }

    /// <summary>
    /// Boat ticket. All times and the price are strings.
    /// </summary>
    public class BoatTicketDto {

        public int id { get; set; }

        public string name { get; set; }

        public int scenic_id { get; set; }

        public string start { get; set; }

        public string arrive { get; set; }

        public string fight_number { get; set; }

        public string time { get; set; }

        public string boarding { get; set; }

        public string price { get; set; }
    }

    /// <summary>
    /// Basic scenic area record.
    /// </summary>
    public class ScenicAreaDto {

        public int id { get; set; }

        public string name { get; set; }

        public string icon { get; set; }

        public string open_time { get; set; }

        public string location { get; set; }

        public string intro { get; set; }

        public string desc { get; set; }
    }


    /// <summary>
    /// Advertisement. JsonPath points to its content.
    /// </summary>
    public class ScenicAdvertisementDto {
        public int Id { get; set; }

        public string AdvertisementName { get; set; }

        public string AdvertisementImage { get; set; }

        public string JsonPath { get; set; }
    }
    /// <summary>
    /// 景点简介
    /// </summary>
    public class ScenicNarrateDto {
        /// <summary>
        /// 资讯说明
        /// </summary>
        public string InformationContent { get; set; }

        /// <summary>
        /// 游玩状态
        /// </summary>
        public string PlayTimeContent { get; set; }

        /// <summary>
        /// 游玩天数
        /// </summary>
        public string PlayDaysContent { get; set; }

        /// <summary>
        /// 人均消费
        /// </summary>
        public string PersonalPay { get; set; }
    }
    /// <summary>
    /// 旅游住宿列表
    /// </summary>
    public class TravelHotelDto {
        /// <summary>
        /// Hotel list entry. Labels and pictures each come as one string.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 住宿名称
        /// </summary>
        public string HotelName { get; set; }

        /// <summary>
        /// 住宿标签
        /// </summary>
        public string HotelLabel { get; set; }


        //hotel_picture      图,50KB以内
        /// <summary>
        /// 住宿图片
        /// </summary>
        public string HotelPicture { get; set; }

        /// <summary>
        /// 消费人均
        /// </summary>
        public string PersonalPay { get; set; }

        /// <summary>
        /// 住宿地址
        /// </summary>
        public string Site { get; set; }

        /// <summary>
        /// 营业时间
        /// </summary>
        public string ShopTime { get; set; }

        /// <summary>
        /// 联系电话
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 住宿服务
        /// </summary>
        public string HotelService { get; set; }

        /// <summary>
        /// 住宿展示图，与列表一致
        /// </summary>
        public string ContentPictures { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Sum is the list total, repeated on every row.
        /// </summary>
        public int Sum { get; set; }//总数
    }

    /// <summary>
    /// 旅游笔记列表
    /// </summary>
    public class TravelNoteDto {
        /// <summary>
        /// Travel note entry. JsonPath is the link it jumps to.
        /// </summary>
        public int Id { get; set; }
        public string NoteName { get; set; }

        /// <summary>
        ///  note_pic          图,50KB以内
        /// </summary>
        public string NotePicture { get; set; }

        /// <summary>
        /// 全程
        /// </summary>
        public string WholeDay { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public string StartTime { get; set; }

        /// <summary>
        /// 人均消费
        /// </summary>
        public string PersonalPay { get; set; }

        /// <summary>
        /// 旅伴
        /// </summary>
        public string Partner { get; set; }

        /// <summary>
        /// 跳转链接
        /// </summary>
        public string JsonPath { get; set; }
    }

    /// <summary>
    /// 旅游美食列表
    /// </summary>
    public class TravelStoreFoodDto {
        /// <summary>
        /// Food list entry. This is the PascalCase counterpart of TravelStoreFoodResultDto.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 餐厅名称
        /// </summary>
        public string StoreName { get; set; }

        /// <summary>
        /// 餐厅标签
        /// </summary>
        public string StoreLabel { get; set; }

        //store_picture      图,50KB以内
        /// <summary>
        /// 餐厅图片
        /// </summary>
        public string StorePicture { get; set; }

        /// <summary>
        /// 人均消费
        /// </summary>
        public string PersonalPay { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string Site { get; set; }

        public string ShopTime { get; set; }

        public string Phone { get; set; }

        /// <summary>
        /// 招牌菜
        /// </summary>
        public string Meal { get; set; }

        /// <summary>
        /// 展示图，与列表一致
        /// </summary>
        public string ContentPictures { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Sum is the list total, repeated on every row.
        /// </summary>
        public int Sum { get; set; }//总数
    }
    /// <summary>
    /// 景区对应景点信息
    /// </summary>
    public class ScenicPlaceDto {

        /// <summary>
        /// 景点id
        /// </summary>
        public int PlaceId { get; set; }

        /// <summary>
        /// 景点名称
        /// </summary>
        public string PlaceName { get; set; }

        /// <summary>
        /// 简介
        /// </summary>
        public string Synopsis { get; set; }

        /// <summary>
        /// 图集数量
        /// </summary>
        public int AtlasCount { get; set; }

        /// <summary>
        /// 景点封面
        /// </summary>
        public string AtlasCorver { get; set; }
        /// <summary>
        /// PopularId is used only when IsPopular is true.
        /// </summary>
        public bool IsPopular { get; set; }//true是推荐景点，false是非推荐景点
        public int PopularId { get; set; } // 推荐景点id
        public int BrowseCount { get; set; }//浏览数
        public int LoveCount { get; set; }//点赞数
        public int CommentCount { get; set; }//评论数

    }

    /// <summary>
    /// Banner group. The id gives the source type and items holds the slides.
    /// </summary>
    public class BannerDto {
        public int id { get; set; }//Banner来源 1广告 2专题 3视频
        public string name { get; set; }//标题
        public string remark { get; set; }//副标题
        public List<SlideShowDto> items { get; set; }//子栏目
    }
}
