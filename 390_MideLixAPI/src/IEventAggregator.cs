using System;

namespace MideLix.API
{
    /// <summary>
    /// Publishes events to plug-ins and lets them subscribe to the host's events by type.
    /// </summary>
    public interface IEventAggregator : IDisposable
    {
        IObservable<TEvent> GetEvent<TEvent>();

        void Publish<TEvent>(TEvent sampleEvent);
    }
}
