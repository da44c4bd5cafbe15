/*
 * Null-checked raising of event delegates: each helper invokes the delegate only when it has
 * subscribers. The cancelable variants return true unless Cancel ends up set, either by a handler
 * or by the caller's flag.
 */
using System;
using System.ComponentModel;

namespace Garletor.MultiTerm.Desktop.Platform.Extensions
{
    public static class EventsExtensions
    {
        public static void Raise(this EventHandler e, object sender)
        {
            if (e != null)
            {
                e(sender, EventArgs.Empty);
            }
        }

        public static void Raise<T>(this EventHandler<T> e, object sender, T eventArgs)
            where T : EventArgs
        {
            if (e != null)
            {
                e(sender, eventArgs);
            }
        }

        public static bool RaiseCancelable<T>(this EventHandler<T> e, object sender, T eventArgs)
            where T : CancelEventArgs
        {
            if (e != null)
            {
                e(sender, eventArgs);
            }
            return !eventArgs.Cancel;
        }

        public static bool RaiseCancelable<T>(this EventHandler<T> e, object sender, T eventArgs, bool cancel)
            where T : CancelEventArgs
        {
            if (e != null)
            {
                // The cancel flag is written only when there is a subscriber; with none, the
                // result comes from the Cancel value that eventArgs already had.
                eventArgs.Cancel = cancel;
                e(sender, eventArgs);
            }
            return !eventArgs.Cancel;
        }

        public static bool RaiseCancelable(this EventHandler<CancelEventArgs> e, object sender, bool cancel = false)
        {
            // Example: with no subscribers and cancel true, the new arguments start cancelled, so
            // the call returns false.
            var eventArgs = new CancelEventArgs(cancel);

            return e.RaiseCancelable(sender, eventArgs);
        }
    }
}
