/*
 * A group inside a ribbon tab, with caption text and the direction and alignment for laying out
 * its items.
 */
namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	public interface IRibbonGroup : ICommandBar, ICommandBarItem, IRibbonCustomizationItem
	{
		string Text { get; set; }

		LayoutDirection LayoutDirection { get; set; }

		LayoutAlignment LayoutAlignment { get; set; }
	}
}
