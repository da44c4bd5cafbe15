using System;

namespace Garletor.MultiTerm.Desktop.Platform.Services
{
	/// <summary>
	/// Publishes events by type; subscribers observe the events of the type they ask for.
	/// </summary>
	public interface IEventAggregator : IService
	{
		IObservable<TEvent> GetEvent<TEvent>();
		void Publish<TEvent>(TEvent sampleEvent);
	}
}
