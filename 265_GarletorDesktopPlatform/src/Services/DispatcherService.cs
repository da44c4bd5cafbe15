using Garletor.Desktop.Platform.PluginManagement;

namespace Garletor.Desktop.Platform.Services
{
	public class DispatcherService : IDispatcherService
	{
		private readonly IStudioWindow _studioWindow;

		public DispatcherService(IStudioWindow studioWindow)
		{
			_studioWindow = studioWindow;
		}

		public object Invoke(System.Action action)
		{
			// Invalid, Inactive, SystemIdle, ApplicationIdle, ContextIdle, Background, Input, Loaded, Render, DataBind, Normal, Send 
			return Invoke(Priority.ContextIdle, action);
		}

		/// <summary>
		/// The priority is accepted for call compatibility but ignored; the work always runs
		/// through the window's synchronous Invoke.
		/// </summary>
		public object Invoke(Priority priority, System.Action action) // used WPF priority as default to avoid confusion if ever used
		{
			return _studioWindow.Invoke(action);
		}

		public object BeginInvoke(System.Action action)
		{
			// Invalid, Inactive, SystemIdle, ApplicationIdle, ContextIdle, Background, Input, Loaded, Render, DataBind, Normal, Send 
			return BeginInvoke(Priority.Normal, action);
		}

		/// <summary>
		/// Priority is ignored here too; the window's BeginInvoke queues the action and returns
		/// without waiting.
		/// </summary>
		public object BeginInvoke(Priority priority, System.Action action)
		{
			return _studioWindow.BeginInvoke(action);
		}

		/// <summary>
		/// Returns the negation of InvokeRequired, so true means the caller is on the window's thread,
		/// matching the usual CheckAccess meaning.
		/// </summary>
		public bool CheckAccess()
		{
			return !_studioWindow.InvokeRequired;
		}

		public enum Priority
		{
			Invalid = -1,
			Inactive = 0,
			SystemIdle = 1,
			ApplicationIdle = 2,
			ContextIdle = 3,
			Background = 4,
			Input = 5,
			Loaded = 6,
			Render = 7,
			DataBind = 8,
			Normal = 9,
			Send = 10
		}
	}
}
