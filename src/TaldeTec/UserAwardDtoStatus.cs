/// <summary>
/// 用户奖品状态
/// </summary>
namespace TaldeTec
{
    /// <summary>
    /// Explicit 0 to 3; IsGeting at 0 is what a default-initialized field holds.
    /// </summary>
    public enum UserAwardDtoStatus
    {
     
        /// <summary>
        /// 用户正在领取中不可点击，正在播放领取动画
        /// </summary>
      IsGeting=0,
         /// <summary>
         /// 已领取
         /// </summary>
      IsGeted=1,

       /// <summary>
       /// 用户的领取时间将要逾期(到了7-10天，但还没到10天)
       /// </summary>
       Loseing =2,

      /// <summary>
      /// 领取完了 
      /// </summary>
      NotShow=3
    }
}
