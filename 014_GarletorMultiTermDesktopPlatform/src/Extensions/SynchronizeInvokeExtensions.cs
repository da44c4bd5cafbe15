/*
 * Runs an action on the thread that owns sync: directly when already on it, otherwise queued with
 * BeginInvoke, so the call returns before the action runs.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.Extensions
{
    public static class SynchronizeInvokeExtensions
    {
        public static void InvokeIfRequired(this ISynchronizeInvoke sync, MethodInvoker action)
        {
            if (sync.InvokeRequired)
            {
                sync.BeginInvoke(action, null);
            }
            else
            {
                action();
            }
        }
    }
}
