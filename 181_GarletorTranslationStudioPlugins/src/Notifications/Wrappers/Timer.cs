/*
 * Adapts System.Timers.Timer to ITimer, re-raising its Elapsed with this wrapper as sender and
 * empty arguments.
 */
using System;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Wrappers.Interface;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Wrappers
{
	public class Timer : ITimer
	{
		private readonly System.Timers.Timer _timer = new System.Timers.Timer();

		public Timer()
		{
			// The framework timer raises Elapsed on a thread-pool thread, so handlers run off the
			// UI thread.
			_timer.Elapsed += (sender, e) => Elapsed?.Invoke(this, EventArgs.Empty);
		}

		public event EventHandler Elapsed;

		public double Interval
		{
			get => _timer.Interval;
			set => _timer.Interval = value;
		}

		public void Start() => _timer.Start();

		public void Stop() => _timer.Stop();

		public void Dispose() => _timer.Dispose();
	}
}
