namespace TaldeTec
{
    public class Constants
    {
        // 获取验证码时间间隔
        public const float RequestCodeInterval = 60;

        // 密码最少位数
        public const int LeastPasswordLenth = 6;

        // 密码最大位数
        public const int MostPasswordLenth = 18;
    }
}
