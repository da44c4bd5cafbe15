using System;
using System.Windows.Threading;

namespace Garletor.Platform.UI.Extensions
{
	/// <summary>
	/// Runs work on a dispatcher's thread: at once when the caller is already on it, otherwise through the dispatcher.
	/// </summary>
	public static class DispatcherExtensions
	{
		/// <summary>
		/// Runs the function on the dispatcher's thread and waits for its result.
		/// </summary>
		public static T InvokeOrExecute<T>(this Dispatcher dispatcher, Func<T> function)
		{
			if (dispatcher.CheckAccess())
			{
				return function();
			}

			return dispatcher.Invoke(function);
		}

		/// <summary>
		/// Runs the action at once on the dispatcher's thread, or queues it there and returns before it runs.
		/// </summary>
		public static void BeginInvokeOrExecute(this Dispatcher dispatcher, Action action)
		{
			if (dispatcher.CheckAccess())
			{
				action();
			}
			else
			{
				dispatcher.BeginInvoke(DispatcherPriority.Normal, action);
			}
		}
	}
}
