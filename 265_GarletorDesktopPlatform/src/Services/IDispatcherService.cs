/*
 * Dispatcher wrapper with Invoke and BeginInvoke, each optionally at a DispatcherService.Priority,
 * plus CheckAccess for the calling thread.
 */
using System;

namespace Garletor.Desktop.Platform.Services
{
	public interface IDispatcherService
	{
		object Invoke(DispatcherService.Priority priority, Action action);
		object Invoke(Action action);
		object BeginInvoke(DispatcherService.Priority priority, Action action);
		object BeginInvoke(Action action);
		bool CheckAccess();
	}
}
