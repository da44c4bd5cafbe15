/*
 * Merges plugin-supplied command bar items into the application menu, the quick access toolbar,
 * the right-side tab toolbar, the ribbon tabs and the ribbon groups. UpdateCommandBars sends each
 * wrapper set to its root bar; group wrappers are first split by the tab id at the start of their
 * path. For each target bar, UpdateCommandBarItems wraps the bar's current items together with
 * their neighbours, adds or re-constrains the plugin items, sorts the list, reorders runs of
 * integration items by ZIndex, and inserts only the plugin items at their final indexes. Bars or
 * tabs that cannot be found are logged at debug level and skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Core.PluginFramework.Util;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.CommandBars.Extensions
{
	internal class CommandBarsUpdater : ICommandBarsUpdater
	{
		private readonly ILogger<CommandBarsUpdater> _logger;

		public CommandBarsUpdater(ILogger<CommandBarsUpdater> logger)
		{
			_logger = logger;
		}

		public void UpdateCommandBars(ICommandBars commandBars, IEnumerable<CommandBarItemWrapper> applicationMenuItemWrappers, IEnumerable<CommandBarItemWrapper> quickAccessToolbarItemWrappers,
			IEnumerable<CommandBarItemWrapper> rightSideTabItemsToolbarWrappers, IEnumerable<CommandBarItemWrapper> ribbonTabWrappers, IEnumerable<CommandBarItemWrapper> ribbonGroupsWrappers)
		{
			UpdateCommandBarItems(applicationMenuItemWrappers, commandBars.RibbonApplicationMenu);
			UpdateCommandBarItems(quickAccessToolbarItemWrappers, commandBars.RibbonQuickAccessToolbar);
			UpdateCommandBarItems(rightSideTabItemsToolbarWrappers, commandBars.RibbonRightSideTabItemsToolbar);

			// This runs before the group lookup below, which searches ribbon.Items for tab ids.
			UpdateCommandBarItems(ribbonTabWrappers, commandBars.Ribbon);

			var ribbonTabToGroupCommandBarItemWrappers = GroupCommandBarItemWrappersByRibbonTab(ribbonGroupsWrappers, commandBars.Ribbon);
			foreach (var ribbonTab in ribbonTabToGroupCommandBarItemWrappers.Keys)
			{
				UpdateCommandBarItems(ribbonTabToGroupCommandBarItemWrappers[ribbonTab], ribbonTab);
			}
		}

		public void UpdateCommandBarItems(IEnumerable<CommandBarItemWrapper> pluginCommandBarItemWrappers, ICommandBar rootCommandBar)
		{
			// Null or empty input, or a null root bar, does nothing.
			if (pluginCommandBarItemWrappers == null || !pluginCommandBarItemWrappers.Any() || rootCommandBar == null)
			{
				return;
			}

			// Paths are ordered by segment count, so the root "" (0) comes before "a" (1), which
			// comes before "a/b" (2). A shallower bar is therefore updated before any deeper path
			// is resolved through FindByPath.
			var commandBarItemsGroupedByPath = GroupCommandBarItemWrappersByPath(pluginCommandBarItemWrappers);

			foreach (var path in commandBarItemsGroupedByPath.Keys)
			{
				// An empty path means the root bar itself. A found item that is not an ICommandBar
				// counts as missing.
				var commandBar = string.IsNullOrEmpty(path) ? rootCommandBar : rootCommandBar.FindByPath(path) as ICommandBar;
				if (commandBar == null)
				{
					_logger.LogDebug($"Command bar with path '{path}' does not exist within parent command bar '{rootCommandBar.Id}'.");
					continue;
				}

				var finalSetOfItems = new List<CommandBarItemWrapper>();
				// Each existing item is wrapped with the ids of its next and previous neighbours,
				// null at either end, and false as the last argument. For items A, B, C, item B
				// gets next C and previous A.
				for (int i = 0; i < commandBar.Items.Count; i++)
				{
					finalSetOfItems.Add(new CommandBarItemWrapper(commandBar.Items[i], path,
						i < (commandBar.Items.Count - 1) ? commandBar.Items[i + 1].Id : null,
						i > 0 ? commandBar.Items[i - 1].Id : null,
						false));
				}

				foreach (var wrapper in commandBarItemsGroupedByPath[path])
				{
					// The search also finds plugin wrappers added earlier in this loop. So of two
					// plugin wrappers with the same id, only the first is kept, and it carries the
					// later one's ordering values.
					var existingItem = finalSetOfItems.FirstOrDefault(existingItems => existingItems.Id == wrapper.Id);
					if (existingItem != null)
					{
						// A plugin wrapper that matches an existing item adds no duplicate; it
						// replaces that item's InsertAfter and InsertBefore with its own.
						existingItem.InsertAfter = wrapper.InsertAfter;
						existingItem.InsertBefore = wrapper.InsertBefore;
					}
					else
					{
						finalSetOfItems.Add(wrapper);
					}
				}

				TopologicalSort<CommandBarItemWrapper>.Sort(finalSetOfItems);

				// Each contiguous run of items that has an IntegrationLocation is reordered by
				// DescendingZIndexOrderComparision; all other items keep their positions.
				OnlyIntegrationSorter.Sort(finalSetOfItems, item => item.IntegrationLocation != null, DescendingZIndexOrderComparision);

				for (int i = 0; i < finalSetOfItems.Count; i++)
				{
					var commandBarItem = finalSetOfItems[i];
					if (commandBarItem.IsPluginItem)
					{
						// Only wrappers flagged as plugin items are inserted. Inserting at
						// ascending final indexes builds the final layout: with existing [A, C]
						// and final [A, B, C], inserting B at 1 gives [A, B, C].
						commandBar.Insert(i, commandBarItem.CommandBarItem);
					}
				}
			}
		}

		/// <summary>
		/// Sorts a higher ZIndex first by comparing the arguments in reverse. On an equal ZIndex, a
		/// separator sorts after a non-separator. Example: ZIndex 5 comes before 2, and at ZIndex 3
		/// a plain item comes before a separator.
		/// </summary>
		private int DescendingZIndexOrderComparision(CommandBarItemWrapper item1, CommandBarItemWrapper item2)
		{
			if (item1.IntegrationLocation.ZIndex == item2.IntegrationLocation.ZIndex)
			{
				if (item1.IntegrationLocation.IsSeparator && !item2.IntegrationLocation.IsSeparator)
				{
					return 1;
				}

				if (!item1.IntegrationLocation.IsSeparator && item2.IntegrationLocation.IsSeparator)
				{
					return -1;
				}
			}

			return item2.IntegrationLocation.ZIndex.CompareTo(item1.IntegrationLocation.ZIndex);
		}

		private static SortedDictionary<string, List<CommandBarItemWrapper>> GroupCommandBarItemWrappersByPath(IEnumerable<CommandBarItemWrapper> wrappers)
		{
			// The comparer keeps two distinct paths of equal depth from comparing equal, so each
			// path stays its own key.
			var commandBarItemsGroupedByPath = new SortedDictionary<string, List<CommandBarItemWrapper>>(new CommandBarItemPathLengthComparer());
			foreach (var wrapper in wrappers)
			{
				if (!commandBarItemsGroupedByPath.TryGetValue(wrapper.Path, out var list))
				{
					list = new List<CommandBarItemWrapper>();
					commandBarItemsGroupedByPath[wrapper.Path] = list;
				}

				list.Add(wrapper);
			}

			return commandBarItemsGroupedByPath;
		}

		private Dictionary<IRibbonTab, List<CommandBarItemWrapper>> GroupCommandBarItemWrappersByRibbonTab(IEnumerable<CommandBarItemWrapper> wrappers, IRibbon ribbon)
		{
			var ribbonTabToGroupCommandBarItemWrappers = new Dictionary<IRibbonTab, List<CommandBarItemWrapper>>();
			if (wrappers == null || !wrappers.Any())
			{
				return ribbonTabToGroupCommandBarItemWrappers;
			}

			foreach (var wrapper in wrappers)
			{
				// Splits the path at its first slash: "helpRibbon/helpActionsRibbonGroup" gives
				// tab id helpRibbon and group path helpActionsRibbonGroup. A path without a slash
				// names only a tab and leaves an empty path, which UpdateCommandBarItems treats as
				// the tab itself.
				var indexOfSeparator = wrapper.Path.IndexOf('/');
				var ribbonTabId = indexOfSeparator != (-1) ? wrapper.Path.Substring(0, indexOfSeparator) : wrapper.Path;
				var path = indexOfSeparator != (-1) ? wrapper.Path.Substring(indexOfSeparator + 1) : "";

				// The wrapper's Path is rewritten in place to be relative to the tab. This happens
				// before the tab check, so a skipped wrapper also keeps the shortened path.
				wrapper.Path = path;

				// Only the first item with a matching id is used, and an item that is not an
				// IRibbonTab counts as missing.
				var ribbonTab = ribbon.Items.FirstOrDefault(tab => tab.Id == ribbonTabId) as IRibbonTab;
				if (ribbonTab == null)
				{
					_logger.LogDebug($"RibbonTab '{ribbonTabId}' does not exist in the current context (it is referred to by command bar item '{wrapper.CommandBarItem.Id}').");
					continue;
				}

				if (!ribbonTabToGroupCommandBarItemWrappers.TryGetValue(ribbonTab, out var list))
				{
					list = new List<CommandBarItemWrapper>();
					ribbonTabToGroupCommandBarItemWrappers[ribbonTab] = list;
				}

				list.Add(wrapper);
			}

			return ribbonTabToGroupCommandBarItemWrappers;
		}

		private class CommandBarItemPathLengthComparer : IComparer<string>
		{
			/// <summary>
			/// Orders paths first by segment count, then by ordinal text when the counts tie.
			/// </summary>
			public int Compare(string x, string y)
			{
				if (x == y)
				{
					return 0;
				}

				var xLength = GetCommandBarItemPathLength(x);
				var yLength = GetCommandBarItemPathLength(y);

				var result = xLength.CompareTo(yLength);
				if (result == 0)
				{
					return string.Compare(x, y, StringComparison.Ordinal);
				}

				return result;
			}

			private static int GetCommandBarItemPathLength(string path)
			{
				if (string.IsNullOrEmpty(path))
				{
					return 0;
				}

				// The count is the number of slashes plus one: "a" gives 1, "a/b" gives 2, and an
				// empty path gives 0.
				var length = 1;
				var index = -1;
				while ((index = path.IndexOf('/', index + 1)) != -1)
				{
					length++;
				}

				return length;
			}
		}
	}
}
