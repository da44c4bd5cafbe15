/*
 * Collects the tips that stayed current for at least the given number of seconds. Callers set the
 * first tip, call Start, then call TrackTipTime on each switch and Stop at the end.
 */
using System.Collections.Generic;
using Garletor.RalbeTia.Interfaces;

namespace Garletor.RalbeTia.Services
{
	public class TimeTracker : ITimeTracker
	{
		private readonly IStopWatchAdapter _stopWatch;
		private string _currentTip;
		private readonly int _seenDuration;

		public List<string> SeenTips { get; } = new List<string>();


		public TimeTracker(int seenDuration, IStopWatchAdapter stopWatch = null)
		{
			_seenDuration = seenDuration;
			_stopWatch = stopWatch ?? new StopWatchAdapterAdapter(new System.Diagnostics.Stopwatch());
		}

		public void SetCurrentTip(string tip)
		{
			_currentTip = tip;
		}

		public void Start()
		{
			_stopWatch.Start();
		}
		public void TrackTipTime(string tip)
		{
			if (string.IsNullOrEmpty(_currentTip))
			{
				return;
			}

			// With seenDuration 5, a tip left after 6 seconds is added once, while one left after
			// 3 seconds is not.
			if (_stopWatch.Elapsed.TotalSeconds >= _seenDuration && !SeenTips.Contains(_currentTip))
			{
				SeenTips.Add(_currentTip);
			}

			if (_stopWatch.IsRunning)
			{
				_stopWatch.Restart();
			}

			_currentTip = tip;
		}

		public void Stop()
		{
			TrackTipTime(_currentTip);
			_stopWatch.Stop();
		}
	}
}
