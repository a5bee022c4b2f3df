/*
 * Data record for a figure set: name, cover and background images, and level. It pairs the total
 * figure count with the number the user owns, so progress such as 3 of 10 can be read from one
 * record.
 */
namespace TaldeTec
{
    public class FigurePackage
    {
        // 图鉴套餐唯一Id
        public int package_id { set; get; }

        // 图鉴套装名称
        public string name { set; get; }

        // 图鉴套装图片
        public string cover { set; get; }

        // 图鉴套装背景图片
        public string backGround { set; get; }

        // 图鉴套装等级
        public int level { set; get; }

        // 图鉴套装包含的所有图鉴数量
        public int figures_count { set; get; }

        //图鉴套装用户拥有的图鉴数量
        public int figures_user_count { set; get; }
    }
}
