/*
 * Wraps a command bar item with the placement data (path and insert-before/insert-after
 * neighbours) that ITopologicalSortable exposes, and ranks it by Priority. Equality and hashing
 * use only the item's Id.
 */
using Garletor.Core.PluginFramework.Util;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.CommandBars.Extensions
{
	internal class CommandBarItemWrapper
		: ITopologicalSortable
	{
		/// <summary>
		/// Also writes the location's customization type onto the wrapped item itself.
		/// </summary>
		public CommandBarItemWrapper(ICommandBarItem item, AbstractCommandBarItemLocation location, bool isPluginItem)
		{
			CommandBarItem = item;
			Path = location.Path;
			InsertBefore = location.InsertBefore;
			InsertAfter = location.InsertAfter;
			IsPluginItem = isPluginItem;

			//update the command bar item customizationtype
			item.CustomizationType = location.CustomizationType;
		}

		/// <summary>
		/// Unlike the location overload, this leaves the item's CustomizationType unchanged.
		/// </summary>
		public CommandBarItemWrapper(ICommandBarItem item, string path, string insertBefore, string insertAfter, bool isPluginItem)
		{
			CommandBarItem = item;
			Path = path;
			InsertBefore = insertBefore;
			InsertAfter = insertAfter;
			IsPluginItem = isPluginItem;
		}

		public bool IsPluginItem { get; }

		public ICommandBarItem CommandBarItem { get; }

		public string Path { get; set; }

		public ILocation IntegrationLocation { get; set; }

		public string Id => CommandBarItem.Id;

		public string InsertBefore { get; set; }

		public string InsertAfter { get; set; }

		/// <summary>
		/// The value is 0 whenever IntegrationLocation is set, even for plugin items; otherwise it
		/// is 1 for non-plugin items and 2 for plugin items.
		/// </summary>
		public int Priority
		{
			get
			{
				if (IntegrationLocation != null)
				{
					return 0;
				}

				if (!IsPluginItem)
				{
					return 1;
				}

				return 2;
			}
		}

		/// <summary>
		/// Wrappers for items that share an Id are equal even if their paths or neighbours differ.
		/// </summary>
		public override bool Equals(object obj)
		{
			var wrapper = obj as CommandBarItemWrapper;
			return wrapper != null && wrapper.CommandBarItem.Id == CommandBarItem.Id;
		}

		public override int GetHashCode()
		{
			return CommandBarItem.Id.GetHashCode();
		}
	}
}
