/*
 * Overrides Awake with an empty body, so the base class's Awake setup does not run for this
 * component.
 */
namespace TaldeTec
{
    public class UserGradeText : UserGradeTextBase
    {
        public override void Awake()
        {
        }
    }
}
