using System.Windows.Threading;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Helpers
{
    /// <summary>
    /// Wraps calls that wait until WPF finished pending tasks.
    /// </summary>
    internal static class DoEvents
    {
        /// <summary>
        /// Process all messages currently at normal priority in the <see cref="T:System.Windows.Threading.Dispatcher"/> event queue, and 
        /// immediately return control.
        /// </summary>
        public static void Do()
        {
            var exitFrame = new DispatcherFrame();
            // Background is below Normal, Input and Render, so the exit callback runs only after
            // all queued work of higher priority.
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(ExitFrame), exitFrame);
            // Blocks here, pumping messages, until ExitFrame sets Continue to false.
            Dispatcher.PushFrame(exitFrame);
        }

        // Exit the dispatcher frame.
        public static object ExitFrame(object f)
        {
            ((DispatcherFrame)f).Continue = false;
            return null;
        }
    }
}
