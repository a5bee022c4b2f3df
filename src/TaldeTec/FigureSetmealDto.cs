using System;
using System.Collections.Generic;

namespace TaldeTec {
    /// <summary>
    /// Progress on one set meal, with per-figure state and the reward stages.
    /// </summary>
    public class FigureSetMealDto {
        /// <summary>
        /// 图鉴套餐模板id
        /// </summary>
        public int SetMealId { get; set; }

        /// <summary>
        /// 具体图鉴达成情况
        /// </summary>
        public List<FigureStateDto> FigureStates { get; set; }

        /// <summary>
        /// 图鉴达成对应阶段奖励情况
        /// </summary>
        public List<SetMealReward> Process { get; set; }
    }
    /// <summary>
    /// Summary card for a set meal. CompleteNum and FigureNum give progress such as 3/10.
    /// </summary>
    public class FigureSetMealConfigSimpleDto {
        /// <summary>
        /// 图鉴套餐id
        /// </summary>
        public int SetMealId { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 类型 1套餐模式 2无套餐模式
        /// </summary>
        public FigureSetMealType Type { get; set; }

        /// <summary>
        /// 难易程度 数字越大难度越高
        /// </summary>
        public int HardLevel { get; set; }

        /// <summary>
        /// 封面图
        /// </summary>
        public string Cover { get; set; }

        /// <summary>
        /// 图鉴套餐背景图片
        /// </summary>
        public string BackGround { get; set; }

        /// <summary>
        /// 达成奖励数量
        /// </summary>
        public int CompleteNum { get; set; }

        /// <summary>
        /// 全部图鉴数量
        /// </summary>
        public int FigureNum { get; set; }
    }

    /// <summary>
    /// Gives the set meal id and the number of stages reached.
    /// </summary>
    public class FigureSetMealSimpleDto {
        /// <summary>
        /// 图鉴套餐id
        /// </summary>
        public int SetMealId { get; set; }

        /// <summary>
        /// 达到的阶段数量
        /// </summary>
        public int CompleteNum { get; set; }
    }

    /// <summary>
    /// 模板达成情况
    /// </summary>
    public class FigureStateDto {
        /// <summary>
        /// 模板id
        /// </summary>
        public int FigureId { get; set; }

        /// <summary>
        /// 探索id
        /// </summary>
        public int ExploreId { get; set; }

        /// <summary>
        /// 是否达成探索
        /// </summary>
        public bool IsComplete { get; set; }

        /// <summary>
        /// 是否检阅
        /// </summary>
        public bool IsCheck { get; set; }
    }

    /// <summary>
    /// 奖励情况
    /// </summary>
    public class SetMealReward {
        /// <summary>
        /// 阶段id
        /// </summary>
        public int ProcessId { get; set; }

        /// <summary>
        /// 阶段对应数量
        /// </summary>
        public int ProcessNum { get; set; }

        /// <summary>
        /// ExchangeItemType
        /// </summary>
        public ExchangeItemType ItemType { get; set; }

        /// <summary>
        /// 1 远程道具 2 微人 3地点
        /// </summary>
        public int ItemId { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public int ItemNum { get; set; }

        /// <summary>
        /// 是否可领取(阶段达成及未领取则为true)
        /// </summary>
        public bool CanReceive { get; set; }

        /// <summary>
        /// 是否已领取
        /// </summary>
        public bool IsGot { get; set; }
    }

    /// <summary>
    /// 简介
    /// </summary>
    public class FigureSetmealIntroDto {
        /// <summary>
        ///  根据枚举FigureSetMealType类型
        /// </summary>
        public int SetMealType { get; set; }
        /// <summary>
        /// 类型：简介，支持换行符
        /// </summary>
        public string Introduction { get; set; }
    }
}
