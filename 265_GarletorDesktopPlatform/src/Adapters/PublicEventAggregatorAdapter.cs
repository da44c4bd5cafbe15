/*
 * Exposes the platform's event aggregator through the external API interface, passing
 * subscriptions, publications and disposal straight to the wrapped aggregator.
 */
using System;
using Garletor.Desktop.Platform.Services;
using MideLix.API;

namespace Garletor.Desktop.Platform.Adapters
{
    class PublicEventAggregatorAdapter : MideLix.API.IEventAggregator
    {
        private readonly Services.IEventAggregator _inner;

        public PublicEventAggregatorAdapter(Services.IEventAggregator inner)
        {
            _inner = inner;
        }

        /// <summary>
        /// Disposes the wrapped aggregator itself, not just this wrapper.
        /// </summary>
        public void Dispose()
        {
            _inner.Dispose();
        }

        public IObservable<TEvent> GetEvent<TEvent>()
        {
            return _inner.GetEvent<TEvent>();
        }

        public void Publish<TEvent>(TEvent sampleEvent)
        {
            _inner.Publish(sampleEvent);
        }
    }
}
