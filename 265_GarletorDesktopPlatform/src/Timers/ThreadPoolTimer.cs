/*
 * Runs a callback on a thread-pool timer without overlapping runs: each tick is a one-shot, and
 * the handler rearms it only after the callback ends and only while still running. Stop and the
 * rearm step share one lock, so a tick finishing at that moment cannot undo a stop.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Microsoft.Extensions.Logging;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.Timers;

namespace Garletor.Desktop.Platform.Timers
{
	[ExcludeFromCodeCoverage]
	internal class ThreadPoolTimer : IThreadPoolTimer, IDisposable
	{
		private readonly ILogger<ThreadPoolTimer> _log;
		private readonly object _stopMutex = new object();
		private Timer _timer;
		private TimerCallback _tick;
		private bool _isRunning;
		private long _interval;

		public ThreadPoolTimer(ILogger<ThreadPoolTimer> log)
		{
			_log = log;
		}

		public void Start(TimerCallback tick, long interval, object state = null)
		{
			_tick = tick;
			// The interval is both the first delay and the pause after each callback ends; e.g.
			// 1000 ms with a 300 ms callback gives about 1300 ms between starts.
			_interval = interval;

			_isRunning = true;

			//Once tick is called, the next call is suppressed (so that we'll never have two handlers running at the same time)
			_timer = new Timer(HandleTickEvent, state, interval, Timeout.Infinite);
		}

		public void Stop()
		{
			lock (_stopMutex)
			{
				_isRunning = false;

				_timer?.Change(Timeout.Infinite, Timeout.Infinite);
			}
		}

		#region Private methods
		private void HandleTickEvent(object state)
		{
			try
			{
				_tick?.Invoke(state);
			}
			catch (Exception ex)
			{
				// Exceptions are logged and swallowed so the finally block still rearms the timer.
				_log.LogWarning(ex, "Exception in ThreadPoolTimer.Tick");
			}
			finally
			{
				lock (_stopMutex)
				{
					if (_isRunning)
					{
						// now we can raise again.
						_timer?.Change(_interval, Timeout.Infinite);
					}
				}
			}
		}

		public void Dispose()
		{
			_timer?.Dispose();
			GC.SuppressFinalize(this);
		}
		#endregion

	}

	internal class ThreadPoolTimerFactory : IThreadPoolTimerFactory
	{
		private readonly IContainer _container;

		public ThreadPoolTimerFactory(IContainer container)
		{
			_container = container;
		}

		public IThreadPoolTimer GetTimer()
		{
			return new ThreadPoolTimer(_container.GetInstance<ILogger<ThreadPoolTimer>>());
		}
	}
}
