/*
 * Publish-subscribe hub: Publish sends an event, and GetEvent returns an observable stream of that
 * event type.
 */
using System;

namespace Garletor.Desktop.Platform.Services
{
	public interface IEventAggregator : IService, IDisposable
	{
		IObservable<TEvent> GetEvent<TEvent>();
		void Publish<TEvent>(TEvent sampleEvent);
	}
}
