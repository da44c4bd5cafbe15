using System.Collections.Generic;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
	/// <summary>
	/// Service for accessing context menus.
	/// </summary>
	internal static class ContextMenus
	{
		private static Dictionary<string, IContextMenu> _contextMenus = new Dictionary<string, IContextMenu>();
        // we're saving only a single context menu instance for each context menu ID - 
        // the most recently registered one replaces any earlier instance.

        #region ContextMenus service method

        public static void RegisterContextMenu(IContextMenu contextMenu)
        {
            // A menu registered under an existing ID replaces the earlier one.
            _contextMenus[contextMenu.Id] = contextMenu;
        }

        public static IContextMenu GetContextMenu(string id)
        {
            IContextMenu menu;
            // An unknown ID returns null; a null ID throws ArgumentNullException from the
            // dictionary.
            _contextMenus.TryGetValue(id, out menu);
            return menu;
        }

        #endregion
	}
}
