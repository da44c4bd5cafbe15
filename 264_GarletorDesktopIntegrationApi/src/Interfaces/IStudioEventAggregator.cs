using System;

namespace Garletor.Desktop.IntegrationApi.Interfaces
{
    /// <summary>
    /// Provides untyped subscription machinery, along with Observable access and message publication.
    /// If you have your own observable you can use thes methods to communicate messsages with observers registered with the EventAggregator.
    /// </summary>
    public interface IStudioEventAggregator
    {
        /// <summary>
        /// Gets the specified event.
        /// </summary>
        /// <typeparam name="TEvent">The type of the t event.</typeparam>
        /// <returns>IObservable&lt;TEvent&gt;.</returns>
        IObservable<TEvent> GetEvent<TEvent>();

        /// <summary>
        /// Publishes the specified sample event.
        /// </summary>
        /// <typeparam name="TEvent">The type of the t event.</typeparam>
        /// <param name="sampleEvent">The sample event.</param>
        void Publish<TEvent>(TEvent sampleEvent);
    }
}
