/// <summary>
///  实名制类型
/// </summary>
namespace TaldeTec
{
    public enum RealNameType
    {
         /// <summary>
         /// UnNecessary is 0, so an unset real-name type reads as UnNecessary.
         /// </summary>
         UnNecessary,//不需要
         OneIdCard,//只需要一个游客身份证
         AllTouristInfo//所有游客身份信息
    }
}
