/*
 * Concrete grade task item controller; all behaviour comes from its base.
 */
namespace TaldeTec
{
	public class GradeTaskItemController : GradeTaskItemControllerBase
	{
	}
}
