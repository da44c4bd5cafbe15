using System;

namespace Garletor.Desktop.Platform.Services
{
	/// <summary>
	/// Represents a component that handles exceptions in an application.
	/// </summary>
	public interface IExceptionHandlingService : IService
	{
		/// <summary>
		/// Central exception handling; the overload adds a message for context.
		/// </summary>
		void HandleException(Exception ex);
		void HandleException(Exception ex, string message);

		/// <summary>
		/// As above, with the message box owned by <paramref name="owner"/> (a dialog that is open); the exception
		/// dialog is owned by the main window.
		/// </summary>
		void HandleException(Exception ex, System.Windows.Forms.IWin32Window owner, string message);
	}
}
