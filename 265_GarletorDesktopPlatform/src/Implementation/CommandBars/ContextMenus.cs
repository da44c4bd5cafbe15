using System.Collections.Generic;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
	/// <summary>
	/// The context menus created by any set of command bars, by id; the most recently registered
	/// menu of an id replaces any earlier one.
	/// </summary>
	public static class ContextMenus
	{
		private static readonly Dictionary<string, IContextMenu> _contextMenus = new Dictionary<string, IContextMenu>();

		public static void RegisterContextMenu(IContextMenu contextMenu)
		{
			lock (_contextMenus)
			{
				_contextMenus[contextMenu.Id] = contextMenu;
			}
		}

		/// <summary>
		/// Null for an id no menu was registered under.
		/// </summary>
		public static IContextMenu GetContextMenu(string id)
		{
			lock (_contextMenus)
			{
				_contextMenus.TryGetValue(id, out var menu);
				return menu;
			}
		}
	}
}
