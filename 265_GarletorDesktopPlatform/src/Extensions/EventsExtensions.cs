/*
 * Null-safe helpers for raising events; the cancelable variants return true unless a handler set
 * Cancel, so callers go ahead only on true.
 */
using System;
using System.ComponentModel;

namespace Garletor.Desktop.Platform.Extensions
{
	public static class EventsExtensions
	{
	    public static void Raise(this EventHandler e, object sender)
	    {
	        e?.Invoke(sender, EventArgs.Empty);
	    }

		public static void Raise<T>(this EventHandler<T> e, object sender, T eventArgs) where T : EventArgs
		{
		    e?.Invoke(sender, eventArgs);
		}

		public static bool RaiseCancelable<T>(this EventHandler<T> e, object sender, T eventArgs) where T : CancelEventArgs
		{
		    e?.Invoke(sender, eventArgs);

		    // With no subscribers the args stay untouched, so the result is just the inverse of
		    // the initial Cancel.
		    return !eventArgs.Cancel;
		}

		public static bool RaiseCancelable(this EventHandler<CancelEventArgs> e, object sender, bool cancel = false)
		{
		    var eventArgs = new CancelEventArgs(cancel);
		    return RaiseCancelable(e, sender, eventArgs);
		}
	}
}
