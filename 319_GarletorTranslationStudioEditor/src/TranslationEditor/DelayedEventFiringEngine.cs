using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	//Use this class to fire events at a certain time.
	//The process is executed on a different thread and its firing delay is configurable.
	internal class DelayedEventFiringEngine : IDisposable
	{
		/// <summary>
		/// Worker loop that fires the handler whose TriggerTime is earliest, sleeping until then or
		/// until a handler changes.
		/// </summary>
		private CancellationTokenSource _cancelationTokenSource;
		private Task _thread;
		private bool _running = true;
		private readonly List<IDelayedEventHandler> _eventHandlers = new List<IDelayedEventHandler>();
		private readonly AutoResetEvent _autoEvent = new AutoResetEvent(false);


		public void AddEventHandler(IDelayedEventHandler eventHandler)
		{
			// The worker task is created lazily on the first handler and stopped again when the
			// last one is removed.
			if (_thread == null)
			{
				CreateWorkerThread();
			}
			lock (_eventHandlers) _eventHandlers.Add(eventHandler);
			eventHandler.HandlerModified += EventModified;
		}


		public void RemoveEventHandler(IDelayedEventHandler eventHandler)
		{
			lock (_eventHandlers) _eventHandlers.Remove(eventHandler);
			eventHandler.HandlerModified -= EventModified;
			if (_eventHandlers.Count == 0)
			{
				StopWorkerThread();
			}
		}

		private void CreateWorkerThread()
		{
			_running = true;
			_cancelationTokenSource = new CancellationTokenSource();
			_thread = Task.Run(() =>
			{
				RunLoop(_cancelationTokenSource.Token);
			});
		}
		private void StopWorkerThread()
		{
			if (_thread == null)
			{
				return;
			}
			// Clearing _running and setting the event both wake the loop, so Wait below does not
			// hang on an infinite WaitOne.
			_running = false;
			_cancelationTokenSource.Cancel(); //request the task to cancel
			_autoEvent?.Set(); //Sets the state of the event to signal allowing one or more waiting threads to proceed
			try
			{
				_thread.Wait();  //Blocks the current thread until the current System.Threading.Tasks.Task has completed.
			}
			catch (AggregateException ae) when (ae.InnerExceptions.Count == 1 && ae.InnerException is TaskCanceledException)
			{
				//Ignore if what we are waiting for right now is task being cancelled.
			}
			//dispose the tokenSource and dispose the task
			_cancelationTokenSource.Dispose();
			_thread.Dispose();
			// Reset to null so a later AddEventHandler starts a fresh worker.
			_thread = null;
		}
		private void RunLoop(CancellationToken token)
		{
			while (_running && !token.IsCancellationRequested)
			{
				GetNextEvent(out int delay, out IDelayedEventHandler handler);

				// WaitOne returns true when a handler was modified; the schedule is then
				// recomputed without firing anything.
				if (!_autoEvent.WaitOne(delay))
				{
					handler?.FireEvent();
				}
			}
		}
		private void GetNextEvent(out int delay, out IDelayedEventHandler handler)
		{
			// Holds the earliest pending trigger time in ticks; -1 means nothing is pending.
			long maxDelay = -1;
			handler = null;
			lock (_eventHandlers)
			foreach (var eventHandler in _eventHandlers)
			{
				if (eventHandler.HasPendingEvent)
				{
					if (eventHandler.TriggerTime < maxDelay || maxDelay == -1)
					{
						maxDelay = eventHandler.TriggerTime;
						handler = eventHandler;
					}
				}
			}
			if (maxDelay == -1)
			{
				// A delay of -1 makes WaitOne block until a handler signals a change.
				delay = -1;
			}
			else
			{
				var now = DateTime.Now.Ticks;
				if (now > maxDelay)
				{
					// An overdue trigger fires immediately.
					delay = 0;
				}
				else
				{
					var sleepTime = new TimeSpan(maxDelay - now);
					// For example, a trigger 50 ms ahead gives 500000 ticks, which is 50 ms.
					delay = (int)sleepTime.TotalMilliseconds;
				}
			}
		}
		private void EventModified()
		{
			_autoEvent.Set();
		}
		public void Dispose()
		{
			StopWorkerThread();
			_eventHandlers.Clear();
			_autoEvent.Close();
		}
	}
}
