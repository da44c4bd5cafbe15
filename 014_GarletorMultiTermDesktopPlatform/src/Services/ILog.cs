using System;

namespace Garletor.MultiTerm.Desktop.Platform.Services
{
	/// <summary>
	/// A named log that the logging service hands out; messages go to the application's log file.
	/// </summary>
	public interface ILog
	{
		void Debug(object message);

		void Info(object message);

		void InfoFormat(string format, params object[] args);

		void Warn(object message);

		void Warn(object message, Exception exception);

		void Error(object message);

		void Error(object message, Exception exception);

		void Fatal(object message, Exception exception);

		/// <summary>
		/// Logs the resources (memory, handles, threads) this process uses, with the message.
		/// </summary>
		void Resources(string message);

		/// <summary>
		/// Runs the action and logs the resources this process used before and after it and the time it took.
		/// </summary>
		void Resources(string message, Action action);

		/// <summary>
		/// Logs the resources every process of this user uses, with the message.
		/// </summary>
		void ResourcesForAllProcesses(string message);
	}
}
