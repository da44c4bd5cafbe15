using System;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Interface used to consistently display error messages.
	/// </summary>
	public interface IErrorDisplay
	{
	    /// <summary>
	    /// Show the exception with the message to the user.
	    /// </summary>
	    /// <param name="owner">Owning window.</param>
	    /// <param name="ex">Exception to display.</param>
	    /// <param name="message">Message to display with the exception.</param>
            void ShowError(IWin32Window owner, Exception ex, string message);

	    /// <summary>
	    /// Display the exception with the exception as the message.
	    /// </summary>
	    /// <param name="owner">Owning window.</param>
	    /// <param name="ex">Exception to dislay.</param>
	    void ShowError(IWin32Window owner, Exception ex);
	}
}
