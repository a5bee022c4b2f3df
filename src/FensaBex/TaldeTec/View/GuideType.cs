namespace FensaBex.TaldeTec.View
{
    //引导的类型
    public enum GuideType
    {
        /// <summary>
        /// Main is 0 and the rest are implicit; append new guides at the end to keep numbers
        /// stable.
        /// </summary>
        Main,//首页
        Explore,//场景探索
        PersonFigure,//人物篇
        ObjectFigure,//物件篇
        ArPhoto,//AR拍照
        Lottery,//摇奖
        PathKnapsackClick,//足迹背包内部点击引导
        Mine,//我的界面
        Hint,//提示中心
        SelfPackage,//自主研学套餐引导
        PlayPackage,//综合获奖套餐引导
        PackageCode,//点击兑换券码引导
        PackageStart,//套餐启动界面引导
        SelfGuided,//自主研学地图引导
    }
}
