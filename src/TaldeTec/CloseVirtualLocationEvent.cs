/*
 * Memberless message class; its type alone identifies it when it is published or subscribed.
 */
namespace TaldeTec
{
    public class CloseVirtualLocationEvent
    {
    }
}
