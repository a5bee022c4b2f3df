/*
 * Declares RreshMapPointInfoEvent_Receive as a class carrying no data.
 */
using UniRx;
namespace TaldeTec
{
    public class RreshMapPointInfoEvent_Receive
    {

    }
}
