/*
 * A text label on a command bar with an optional icon and tooltip, Click and DoubleClick events,
 * and a width governed by SizingMode.
 */
using System;
using System.Drawing;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	public interface ICommandBarLabel : ICommandBarItem, IRibbonCustomizationItem
	{
		event EventHandler Click;

		event EventHandler DoubleClick;

		string Text { get; set; }

		string ToolTipText { get; set; }

		Icon Icon { get; set; }

		CommandBarLabelSizingMode SizingMode { get; set; }

		int Width { get; set; }
	}
}
