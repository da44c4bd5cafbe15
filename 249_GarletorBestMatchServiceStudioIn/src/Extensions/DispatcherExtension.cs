/*
 * Runs an action on the dispatcher's thread: directly and synchronously when the caller already
 * owns that thread, otherwise queued asynchronously at Normal priority without waiting for
 * completion.
 */
using System;
using System.Windows.Threading;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Extensions
{
    public static class DispatcherExtension
    {
        public static void InvokeOrExecute(this Dispatcher dispatcher, Action action)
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
