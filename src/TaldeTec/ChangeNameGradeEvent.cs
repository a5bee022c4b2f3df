/*
 * Event type that inherits its empty JSON serialization unchanged from ChangeNameGradeEventBase.
 */
namespace TaldeTec
{
    public class ChangeNameGradeEvent : ChangeNameGradeEventBase
    {
    }
}
