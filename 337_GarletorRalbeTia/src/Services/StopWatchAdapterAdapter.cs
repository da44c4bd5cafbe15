/*
 * Passes each member straight through to a wrapped Stopwatch behind IStopWatchAdapter, which lets
 * the time tracker take a substitute timer.
 */
using System;
using System.Diagnostics;
using Garletor.RalbeTia.Interfaces;

namespace Garletor.RalbeTia.Services
{
	public class StopWatchAdapterAdapter : IStopWatchAdapter
	{
		private readonly Stopwatch _stopWatch;

		public StopWatchAdapterAdapter(Stopwatch stopWatch)
		{
			_stopWatch = stopWatch;
		}
		public TimeSpan Elapsed => _stopWatch.Elapsed;

		public bool IsRunning => _stopWatch.IsRunning;
		public void Start()
		{
			_stopWatch.Start();
		}

		public void Stop()
		{
			_stopWatch.Stop();
		}

		public void Restart()
		{
			_stopWatch.Restart();
		}
	}
}
