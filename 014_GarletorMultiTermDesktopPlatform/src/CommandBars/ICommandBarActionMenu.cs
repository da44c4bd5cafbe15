/*
 * A menu that is also a command bar item, with a switch for large sub-menus.
 */
namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	public interface ICommandBarActionMenu : IMenu, ICommandBar, ICommandBarItem, IRibbonCustomizationItem
	{
		bool UseLargeSubMenus { get; set; }
	}
}
