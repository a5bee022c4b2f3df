/*
 * Award kinds: Box is 0, so an unset value reads as Box.
 */
namespace TaldeTec
{
    public enum AwardType
    {
        Box = 0,
        Other = 1,
    }
}
