/*
 * View component for the grade screen; all of its behaviour comes from its base.
 */
namespace TaldeTec
{
    public class MyGradeNode : MyGradeNodeBase
    {
    }
}
