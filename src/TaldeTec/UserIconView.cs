namespace TaldeTec
{
    /// <summary>
    /// 用户头像
    /// </summary>
    public class UserIconView : UserIconViewBase
    {
        /// <summary>
        /// 重新读取当前用户的头像
        /// </summary>
        public void RefreshData()
        {
            UserIconImage.ChangeIcon();
        }
    }
}
