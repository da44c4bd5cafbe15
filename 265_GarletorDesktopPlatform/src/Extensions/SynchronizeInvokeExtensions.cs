/*
 * Runs an action on the owner's thread: directly when already there, otherwise queued
 * asynchronously without waiting.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.Extensions
{
    public static class SynchronizeInvokeExtensions
    {
        public static void InvokeIfRequired(this ISynchronizeInvoke sync, MethodInvoker action)
		{
			if (sync.InvokeRequired)
				sync.BeginInvoke(action, null);
			else
				action();
		}
    }
}
