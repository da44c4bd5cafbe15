/*
 * A command bar that is itself an item, with text, an icon and a Showing event.
 */
using System;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	public interface IMenu : ICommandBar, ICommandBarItem, IRibbonCustomizationItem
	{
		event EventHandler Showing;

		string Text { get; set; }

		System.Drawing.Icon Icon { get; set; }
	}
}
