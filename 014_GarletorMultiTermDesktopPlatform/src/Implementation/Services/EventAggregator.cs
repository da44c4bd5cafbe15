/*
 * Routes every published event through one shared Rx subject; subscribers receive only events of
 * their requested type, and stopping the service disposes the subject.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services
{
	public class EventAggregator : AbstractService, IEventAggregator
	{
		private readonly Subject<object> _subject = new Subject<object>();

		public IObservable<TEvent> GetEvent<TEvent>()
		{
			return _subject.OfType<TEvent>().AsObservable();
		}

		public void Publish<TEvent>(TEvent sampleEvent)
		{
			_subject.OnNext(sampleEvent);
		}

		protected override void OnStop()
		{
			_subject.Dispose();
		}
	}
}
