using System;
using System.Diagnostics.CodeAnalysis;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation.Services
{
	/// <summary>Event aggregator.</summary>
	public class EventAggregator : AbstractService, IEventAggregator
	{
		/// <summary>
		/// A single subject carries every event type; subscribers are separated by type filtering
		/// rather than by separate channels.
		/// </summary>
		private readonly Subject<object> _subject = new Subject<object>();

		/// <summary>Returns an observable stream of events managed by the stream manager.</summary>
		/// <typeparam name="TEvent">The type of the event.</typeparam>
		/// <returns>Returns an observable subject specific to the event type.</returns>
		public IObservable<TEvent> GetEvent<TEvent>()
		{
			// OfType passes only events assignable to TEvent, so subscribing to a base type or
			// interface also receives derived events. AsObservable hides the subject so callers
			// cannot push events through it.
			return _subject.OfType<TEvent>().AsObservable();
		}

		/// <summary>Publishes an instance of an event.</summary>
		/// <typeparam name="TEvent">Type of the event to publish.</typeparam>
		/// <param name="sampleEvent">Object instance of the event to publish.</param>
		public void Publish<TEvent>(TEvent sampleEvent)
		{
			// Delivery is synchronous on the publishing thread, and only current subscribers
			// receive the event; nothing is replayed to later ones.
			_subject.OnNext(sampleEvent);
		}

		/// <summary>Disposes resources held by the event aggregator.</summary>
		/// <remarks>Default override of the Dispose method.</remarks>
		/// <filterpriority>2</filterpriority>
		[SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
		public void Dispose()
		{
			// After disposal, further Publish or subscription calls on the subject throw
			// ObjectDisposedException.
			_subject.Dispose();
			GC.SuppressFinalize(this);
		}
	}
}
