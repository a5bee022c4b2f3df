/*
 * Event manager contract: the non-generic base holds an id and an event type, and the generic
 * child publishes events.
 */
using System;

namespace uFrame.Kernel
{
    public interface IEventManager
    {
        int EventId { get; set; }
        Type For { get; }
    }

    public interface IEventManager<in TEvent> : IEventManager
    {
        void Publish(TEvent evt);
    }
}
