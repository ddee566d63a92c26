// Stands in for Prism.Events.EventBase and SubscriptionToken of Prism.Core.
using System;

namespace Prism.Events
{
    /// <summary>
    /// Base of the events that <see cref="IEventAggregator"/> hands out.
    /// </summary>
    public abstract class EventBase
    {
    }

    /// <summary>
    /// Identifies one subscription to an event.
    /// </summary>
    public class SubscriptionToken
    {
    }
}
