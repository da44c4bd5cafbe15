/*
 * Wraps a log4net logger taken for this assembly under the given name, and passes each level
 * straight through to it. The Resources methods add process figures to an Info message. These are
 * memory, handle and thread counts for the current process, readings before and after an action
 * with the elapsed milliseconds, or one line for every process that can be read.
 */
using System;
using System.Diagnostics;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services
{
	/// <summary>
	/// A named log that hands its messages on to the log4net logger of the same name.
	/// </summary>
	internal class Log : Garletor.MultiTerm.Desktop.Platform.Services.ILog
	{
		private readonly log4net.ILog _log;

		public Log(string name)
		{
			_log = log4net.LogManager.GetLogger(typeof(Log).Assembly, name);
		}

		public void Debug(object message)
		{
			_log.Debug(message);
		}

		public void Info(object message)
		{
			_log.Info(message);
		}

		public void InfoFormat(string format, params object[] args)
		{
			_log.InfoFormat(format, args);
		}

		public void Warn(object message)
		{
			_log.Warn(message);
		}

		public void Warn(object message, Exception exception)
		{
			_log.Warn(message, exception);
		}

		public void Error(object message)
		{
			_log.Error(message);
		}

		public void Error(object message, Exception exception)
		{
			_log.Error(message, exception);
		}

		public void Fatal(object message, Exception exception)
		{
			_log.Fatal(message, exception);
		}
	
		public void Resources(string message)
		{
			using (var process = Process.GetCurrentProcess())
			{
				_log.Info(message + " " + Describe(process));
			}
		}

		public void Resources(string message, Action action)
		{
			var stopwatch = Stopwatch.StartNew();
			// The after line is written in finally, so it appears even when the action throws, and
			// the exception still propagates to the caller.
			Resources(message + " (before)");
			try
			{
				action();
			}
			finally
			{
				Resources(message + " (after " + stopwatch.ElapsedMilliseconds + " ms)");
			}
		}

		public void ResourcesForAllProcesses(string message)
		{
			_log.Info(message);
			foreach (var process in Process.GetProcesses())
			{
				// Each process object from GetProcesses is disposed after use, whether or not it
				// could be described.
				using (process)
				{
					try
					{
						_log.Info(process.ProcessName + " " + Describe(process));
					}
					catch (Exception)
					{
						// A process that has exited or that this user may not read is left out.
					}
				}
			}
		}

		private static string Describe(Process process)
		{
			// Working set and private memory are written as raw byte counts with no unit
			// conversion.
			return string.Format("WorkingSet={0} PrivateBytes={1} Handles={2} Threads={3}",
				process.WorkingSet64, process.PrivateMemorySize64, process.HandleCount, process.Threads.Count);
		}
	}
}
