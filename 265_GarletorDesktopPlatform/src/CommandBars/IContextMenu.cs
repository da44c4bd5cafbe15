using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Represents a dropdown menu shown when user activates the right-click on a Studio control
	/// </summary>
	public interface IContextMenu:ICommandBar
	{
		/// <summary>
		/// The control for which the context menu was activated
		/// </summary>
		System.Windows.Forms.Control SourceControl { get; set; }

		/// <summary>
		/// Show the context menu
		/// </summary>
		void Show();

		/// <summary>
		/// Show the context menu at the specified position
		/// </summary>
		/// <param name="screenPoint">The coordinates where the menu should be shown</param>
		void Show(Point screenPoint);

		/// <summary>
		/// Notifies when the context menu is showing. The event handler can cancel the showing by setting IsCancel in the event arguments
		/// </summary>
		event Garletor.Desktop.Platform.CommandBars.CancelEventHandler<ContextMenuShowingEventArgs> Showing;
	}
}
