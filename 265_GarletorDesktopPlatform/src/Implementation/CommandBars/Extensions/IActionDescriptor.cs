/*
 * Describes a plugin action by adding to the base item descriptor one list of placements per
 * command bar site: context menus, application menu, quick access toolbar, ribbon groups and the
 * right-side tab items toolbar.
 */
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.Implementation.CommandBars.Extensions
{
	public interface IActionDescriptor : Garletor.Desktop.Platform.Implementation.CommandBars.Extensions.IPluginCommandBarItemDescriptor
	{
		List<Garletor.Desktop.Platform.CommandBars.Extensions.ContextMenulocation> ContextMenuLocations { get; }

		List<Garletor.Desktop.Platform.CommandBars.Extensions.RibbonApplicationMenuLocation> RibbonApplicationMenuLocations { get; }

		/// <summary>
		/// Unlike the other lists, this list and the right-side toolbar list hold attribute types
		/// from the CommandBars namespace.
		/// </summary>
		List<Garletor.Desktop.Platform.CommandBars.RibbonQuickAccessToolbarLocationAttribute> RibbonQuickAccessToolbarLocations { get; }

		List<Garletor.Desktop.Platform.CommandBars.Extensions.RibbonGroupLocation> RibbonGroupLocations { get; }

		List<Garletor.Desktop.Platform.CommandBars.RibbonRightSideTabItemsToolbarLocationAttribute> RibbonRightSideTabItemsToolbarLocations { get; }
	}
}
