/// <summary>
/// 站内消息类型
/// </summary>
namespace TaldeTec
{
    public enum MessageType
    {
         /// <summary>
         /// Activity (an award reminder) is 0, so an unset message type reads as Activity.
         /// </summary>
         Activity,
         Path,
         Signet,
         System
    }
}
