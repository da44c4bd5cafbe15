using System;
using System.Drawing;

namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// A command bar element that at the first level contains text but does not have an icon associated with it.
	/// It represents a drop down menu containing more command bar items
	/// </summary>
	public interface IMenu : ICommandBar, ICommandBarItem
	{
		/// <summary>
		/// Notifies when the menu is showing
		/// </summary>
		event EventHandler Showing;

		/// <summary>
		/// The text displayed by the menu item
		/// </summary>
		string Text { get; set; }

		/// <summary>
		/// The icon that is optionally used along the menu text
		/// </summary>
		Icon Icon { get; set; }
	}
}
