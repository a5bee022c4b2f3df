namespace TaldeTec
{
    public enum MyGradeTop
    {
        /// <summary>
        /// Award is 0, so the Award tab is the default value.
        /// </summary>
        Award,//奖品
        Record //记录
    }
}
