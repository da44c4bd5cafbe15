/*
 * Wraps System.Timers.Timer behind ITimer so callers can substitute the timer. Every member
 * forwards to the inner timer, which starts disabled until Enabled is set.
 */
using System.Timers;

namespace Garletor.TranslationStudio.LanguageCloud.Subscription
{
	internal class AdaptedWindowsTimer : ITimer
	{
		private readonly Timer _timer;

		public AdaptedWindowsTimer()
		{
			_timer = new Timer
			{
				Enabled = false
			};
		}

		public bool Enabled
		{
			get => _timer.Enabled;
			set => _timer.Enabled = value;
		}

		public bool AutoReset
		{
			get => _timer.AutoReset;
			set => _timer.AutoReset = value;
		}

		public event ElapsedEventHandler Elapsed
		{
			add => _timer.Elapsed += value;
			remove => _timer.Elapsed -= value;
		}

		public double Interval
		{
			get => _timer.Interval;
			set => _timer.Interval = value;
		}

		public void Dispose()
		{
			// _timer is always assigned in the constructor, so the null check never skips the
			// call.
			_timer?.Dispose();
		}
	}
}
