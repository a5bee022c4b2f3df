/*
 * View component for a grade task view model; all of its behaviour comes from its base.
 */
namespace TaldeTec
{
    public class GradeTaskObj : GradeTaskObjBase
    {

    }
}
