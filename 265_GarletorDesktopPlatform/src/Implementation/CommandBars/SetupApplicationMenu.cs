using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
	/// <summary>
	/// Sits in the window application menu ahead of the "viewlogfileaction" entry; the empty Path
	/// places it at the top level.
	/// </summary>
	[PluginMenu(
		Id = "ApplicationMenu.Setup",
		Name = "ApplicationMenu_Setup_Name",
		Description = "ApplicationMenu_Setup_Description",
		TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window)]
	[RibbonApplicationMenuLocation(
		Path = "",
		InsertBefore = "viewlogfileaction")]
	internal class SetupApplicationMenu : IPluginMenu
	{
		/// <summary>
		/// Fills in the menu.
		/// </summary>
		/// <param name="menu">Empty menu to be filled in by implementers.</param>
		public void FillMenu(IMenu menu)
		{
		}
	}
}
