/*
 * Dispatches actions to be run now, queued, queued at a DispatcherPriority or awaited as a Task,
 * and checks thread access.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Garletor.Desktop.Platform.DispatcherWrapper
{
	public interface IApplicationDispatcher
	{
		Task InvokeAsync( Action a );
		void BeginInvoke(Action a);
		void BeginInvoke(Action a, DispatcherPriority priority);
		void Invoke(Action a);
		bool CheckAccess();
	}
}
