/*
 * An item that shows an IPopupControl, with text, icon, key tip and shortcut settings and a
 * Showing event. Control is settable, so the popup content can be replaced.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	public interface ICommandBarPopupControlContainer : ICommandBarItem, IRibbonCustomizationItem
	{
		string Text { get; set; }

		Icon Icon { get; set; }

		string KeyTip { get; set; }

		Shortcut Shortcut { get; set; }

		IPopupControl Control { get; set; }

		event EventHandler Showing;
	}
}
