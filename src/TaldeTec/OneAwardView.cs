/*
 * Award view that adds nothing to the behaviour of its base class.
 */
namespace TaldeTec
{
    public class OneAwardView : OneAwardViewBase
    {
        
    }
}
