/*
 * Forwards every call to the dispatcher of the current WPF Application, so each method needs
 * Application.Current to exist when it is called.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace Garletor.Desktop.Platform.DispatcherWrapper
{
	[ExcludeFromCodeCoverage]
	public class ApplicationDispatcher : IApplicationDispatcher
	{
		public async Task InvokeAsync(Action a)
		{
			await Application.Current.Dispatcher.InvokeAsync(a);
		}

		/// <summary>
		/// BeginInvoke queues the action and returns at once, whereas Invoke blocks until the
		/// action has run.
		/// </summary>
		public void BeginInvoke(Action a)
		{
			Application.Current.Dispatcher.BeginInvoke(a);
		}

		public void BeginInvoke(Action a, DispatcherPriority priority)
		{
			Application.Current.Dispatcher.BeginInvoke(priority, a);
		}

		public void Invoke(Action a)
		{
			Application.Current.Dispatcher.Invoke(a);
		}

		public bool CheckAccess()
		{
			return Application.Current.Dispatcher.CheckAccess();
		}
	}
}
