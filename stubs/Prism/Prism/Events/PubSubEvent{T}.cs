// Stands in for Prism.Events.PubSubEvent<TPayload> of Prism.Core.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prism.Events
{
    /// <summary>
    /// An event with a payload that subscribers receive when it is published.
    /// </summary>
    public class PubSubEvent<TPayload> : EventBase
    {
        private readonly List<KeyValuePair<SubscriptionToken, Action<TPayload>>> _subscriptions = new List<KeyValuePair<SubscriptionToken, Action<TPayload>>>();

        /// <summary>
        /// Subscribes <paramref name="action"/> to the event.
        /// </summary>
        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }
            var token = new SubscriptionToken();
            lock (_subscriptions)
            {
                _subscriptions.Add(new KeyValuePair<SubscriptionToken, Action<TPayload>>(token, action));
            }
            return token;
        }

        /// <summary>
        /// Removes the first subscription of <paramref name="subscriber"/>.
        /// </summary>
        public void Unsubscribe(Action<TPayload> subscriber)
        {
            lock (_subscriptions)
            {
                int index = _subscriptions.FindIndex(s => s.Value == subscriber);
                if (index >= 0)
                {
                    _subscriptions.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// Removes the subscription of <paramref name="token"/>.
        /// </summary>
        public void Unsubscribe(SubscriptionToken token)
        {
            lock (_subscriptions)
            {
                _subscriptions.RemoveAll(s => s.Key == token);
            }
        }

        /// <summary>
        /// Calls every subscriber with <paramref name="payload"/>.
        /// </summary>
        public void Publish(TPayload payload)
        {
            Action<TPayload>[] actions;
            lock (_subscriptions)
            {
                actions = _subscriptions.Select(s => s.Value).ToArray();
            }
            foreach (Action<TPayload> action in actions)
            {
                action(payload);
            }
        }
    }
}
