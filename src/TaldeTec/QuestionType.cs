namespace TaldeTec
{
    public enum QuestionType
    {
        /// <summary>
        /// Numbering starts at 1; playMethod and setMealUsage follow as 2 and 3.
        /// </summary>
        scenicConsult = 1,//景区咨询
        playMethod,//玩法
        setMealUsage//套餐使用
    }
}
