/*
 * Runs an action on a background task while a modal wait dialog is shown over a native owner,
 * closing the dialog once the action ends.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using IWin32Window = System.Windows.Forms.IWin32Window;
using Window = System.Windows.Window;

namespace Garletor.Platform.UI.Dialogs
{
	public partial class WaitDialog
	{
		public WaitDialog()
		{
			InitializeComponent();
		}

		public static bool? ShowDialogAndExecute(IWin32Window owner, Action action)
		{
			var waitWindow = new WaitDialog();
			var windowInteropHelper = new WindowInteropHelper(waitWindow)
									  {
										  Owner = owner.Handle
									  };
			// The finally sets DialogResult on the UI thread, so the dialog closes even when the
			// action throws.
			var packageProjectTask = new Task(() =>
			{
				try
				{
					action.Invoke();
				}
				finally
				{
					waitWindow.Dispatcher.Invoke(() => waitWindow.DialogResult = true);
				}
			});

			// Starting on Loaded keeps DialogResult from being set before the dialog is shown.
			waitWindow.Loaded += (_, __) => packageProjectTask.Start();

			var result = waitWindow.ShowDialog();

			try
			{
				packageProjectTask.Wait();
			}
			catch (AggregateException e)
			{
				// Surfaces the action's own exception instead of the task's wrapper.
				throw e.InnerException;
			}

			return result;
		}
	}
}
