namespace TaldeTec
{
    /// <summary>
    /// 幻灯片（轮播图）项，BannerDto.items 的元素
    /// </summary>
    public class SlideShowDto
    {
        /// <summary>
        /// 图片资源路径
        /// </summary>
        public string image { get; set; }
        /// <summary>
        /// 跳转类型：0玩法套餐 1门票 2会员 3其他（SliderShowImageItem.SlideJumpType）
        /// </summary>
        public int type { get; set; }
        /// <summary>
        /// 跳转目标id（套餐id或门票id）
        /// </summary>
        public int type_id { get; set; }
    }
}
