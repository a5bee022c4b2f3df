/// <summary>
/// 图片归属类型
/// </summary>
namespace TaldeTec
{
    public enum AtlasType
    {
        /// <summary>
        /// AtlasId is 0, the default when a caller sets no type.
        /// </summary>
        AtlasId,
        PlaceId
    }

}
