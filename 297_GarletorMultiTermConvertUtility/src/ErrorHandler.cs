/*
 * Broadcasts error messages to every listener registered through AddErrorListener, using one
 * static multicast delegate.
 */
namespace Garletor.MultiTerm.Convert.Utility
{
	using System;

	public class ErrorHandler
	{
		public delegate void OnError(object sender, string message, ErrorArgs args);

		private static OnError ErrorListeners;

		public static void AddErrorListener(OnError listener)
		{
			ErrorListeners += listener;
		}

		public static void SendMessage (object sender, string message, ErrorArgs args)
		{
			// With no listener added, the delegate is null and this call throws
			// NullReferenceException.
			ErrorListeners(sender, message, args);
		}
	}

	public class ErrorArgs
	{
		public ErrorArgs (params object[] args)
		{
			IntArgs = args;
		}

		public object[] Arguments => IntArgs;

		private object[] IntArgs;
	}
}
