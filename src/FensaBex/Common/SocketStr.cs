/*
 * Wraps one value of any type as the str property of a socket message.
 */
namespace FensaBex.Common
{
    /// <summary>
    /// socket 消息的数据：包一个值
    /// </summary>
    public class SocketStr<T>
    {
        public T str { get; set; }

        public SocketStr(T str)
        {
            this.str = str;
        }
    }
}
