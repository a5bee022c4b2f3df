/// <summary>
/// 素材类型
/// </summary>
namespace TaldeTec
{
    /// <summary>
    /// Asset kinds counted implicitly from Object 0 to AssetBundle 6.
    /// </summary>
    public enum AssetType
    {
        Object,
        Byte,
        Text,
        Texture2D,
        AudioClip,
        Video,
        AssetBundle,

    }
}
