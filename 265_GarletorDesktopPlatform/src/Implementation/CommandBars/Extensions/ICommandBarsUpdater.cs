/*
 * Internal contract that applies plugin command bar item wrappers either under one root command
 * bar or split by destination: application menu, quick access toolbar, right-side tab items
 * toolbar, ribbon tabs and ribbon groups.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.CommandBars.Extensions
{
	internal interface ICommandBarsUpdater
	{
		void UpdateCommandBarItems(IEnumerable<CommandBarItemWrapper> pluginCommandBarItemWrappers, ICommandBar rootCommandBar);

		void UpdateCommandBars(ICommandBars commandBars, IEnumerable<CommandBarItemWrapper> applicationMenuItemWrappers, IEnumerable<CommandBarItemWrapper> quickAccessToolbarItemWrappers, IEnumerable<CommandBarItemWrapper> rightSideTabItemsToolbarWrappers, IEnumerable<CommandBarItemWrapper> ribbonTabWrappers, IEnumerable<CommandBarItemWrapper> ribbonGroupsWrappers);
	}
}
