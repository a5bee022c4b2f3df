/*
 * Concrete travel note view component with no behavior beyond its base.
 */
namespace TaldeTec
{
    public class TravelNoteObj : TravelNoteObjBase
    {
        
    }
}
