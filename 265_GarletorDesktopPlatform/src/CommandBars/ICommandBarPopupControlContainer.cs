using System;
using System.Drawing;

namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// A command bar item that displays a popup when the user presses the item command
	/// </summary>
	public interface ICommandBarPopupControlContainer:ICommandBarItem
	{
		/// <summary>
		/// The text of the pod-up item
		/// </summary>
		string Text { get; set; }

		/// <summary>
		/// The icon of the pop-up item
		/// </summary>
		Icon Icon { get; set; }

		/// <summary>
		/// The string that identifies the item for keytip support
		/// </summary>
		string KeyTip { get; set; }

		/// <summary>
		/// The hot-key combination for the command
		/// </summary>
		System.Windows.Forms.Shortcut Shortcut { get; set; }

		/// <summary>
		/// The pop-up control itself
		/// </summary>
		IPopupControl Control { get; set; }

		/// <summary>
		/// Fires when the pop-up is shown
		/// </summary>
		event EventHandler Showing;
	}
}
