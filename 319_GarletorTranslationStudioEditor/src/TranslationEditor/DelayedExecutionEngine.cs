/*
 * Drives delayed executables from one shared Windows Forms timer that ticks every 100 ms. The
 * timer starts with the first registration and stops when the last one is removed. Each tick runs
 * every handler whose stamped time plus Delay is earlier than now.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	internal static class DelayedExecutionEngine
	{
		private static readonly Timer _timer;
		private static readonly List<IDelayedExecutable> _handlers;

		static DelayedExecutionEngine()
		{
			_handlers = new List<IDelayedExecutable>();
			_timer = new Timer();
			_timer.Tick += Timer_Tick;
			_timer.Interval = 100;
		}

		public static void RegisterDelayedEventHandler(IDelayedExecutable executable)
		{
			_handlers.Add(executable);
			if (_handlers.Count == 1)
			{
				_timer.Start();
			}
		}

		public static void UnRegisterDelayedEventHandler(IDelayedExecutable executable)
		{
			_handlers.Remove(executable);
			if (_handlers.Count == 0)
			{
				_timer.Stop();
			}
		}

		private static void Timer_Tick(object sender, EventArgs e)
		{
			var now = DateTime.Now;
			foreach (var handler in _handlers)
			{
				if (handler.LastExecutionTime.HasValue)
				{
					// Example: a Delay of 300 stamped at 10.000 s runs at the first tick after
					// 10.300 s, so up to about 100 ms late.
					if (handler.LastExecutionTime.Value.AddMilliseconds(handler.Delay) < now)
					{
						handler.Execute();
					}
				}
			}
		}
	}
}
