using System;
using System.Threading.Tasks;

namespace Garletor.Desktop.Platform.Extensions
{
	public static class TaskExtensions
	{
		/// <summary>
		/// Explicitly ignores a fire and forget task and handles an exception if it arises.
		/// </summary>
		/// <param name="task">The task to fire and forget.</param>
		/// <param name="handler">An optional exception handler to process any exception from the task.</param>
		public static void Forget(this Task task, Action<Exception> handler = null)
		{
		    // Tasks that completed successfully or were cancelled are skipped; a pending task is
		    // observed in the background.
		    if (!task.IsCompleted || task.IsFaulted)
				ForgetAwaited(task, handler);
		}

		internal static async Task ForgetAwaited(Task task, Action <Exception> handler = null)
		{
			try
			{
                // ConfigureAwait(false) means the handler may run on a pool thread.
                await task.ConfigureAwait(false);
			}
			catch (Exception e)
			{
			    // Without a handler, exceptions are swallowed.
			    handler?.Invoke(e);
			}
		}		
	}
}
