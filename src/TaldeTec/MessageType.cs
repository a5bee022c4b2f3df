/// <summary>
/// 站内消息类型
/// </summary>
namespace TaldeTec
{
    public enum MessageType
    {
         /// <summary>
         /// Award is 0, so an unset message type reads as Award.
         /// </summary>
         Award,
         Path,
         Signet,
         System
    }
}
