namespace TaldeTec
{
    /// <summary>
    /// 引导编号：传给 SettingService.IsGuideComplete/SetGuideComplete 的 int，
    /// 与 FensaBex.TaldeTec.View.GuideType 的序号一致（Lottery = 5, Mine = 7）。
    /// </summary>
    public static class compute_target
    {
        /// <summary>
        /// 我的界面引导 (GuideType.Mine), read by MineGui.
        /// </summary>
        public const int MINE = 7;

        /// <summary>
        /// 摇奖引导 (GuideType.Lottery), read by LotteryGui.
        /// </summary>
        public const int mine = 5;
    }
}
