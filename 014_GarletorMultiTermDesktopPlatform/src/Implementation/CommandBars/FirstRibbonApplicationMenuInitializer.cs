/*
 * Keeps a separator and an exit ribbon action at the end of the ribbon application menu. The
 * constructor subscribes to ItemAdded before it appends the two items. Each later addition of any
 * other entry removes both items and adds them again, in the same order, so they follow that
 * entry.
 */
using System.Linq;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
    internal class FirstRibbonApplicationMenuInitializer
    {
        private readonly IRibbonApplicationMenu _applicationMenu;
        private readonly ICommandBarItem[] _items;

        public FirstRibbonApplicationMenuInitializer(IRibbonApplicationMenu applicationMenu)
        {
            _applicationMenu = applicationMenu;
            // The two items are created once here and reused for every move.
            _items = CreateItems(_applicationMenu);
            _applicationMenu.ItemAdded += ApplicationMenuItemAdded;
            _applicationMenu.ItemRemoved += ApplicationMenuItemRemoved;

            _applicationMenu.AddRange(_items);
        }

        private static ICommandBarItem[] CreateItems(IRibbonApplicationMenu mainMenu)
        {
            return new ICommandBarItem[]
                    {
                        mainMenu.CreateCommandBarSeparator("ExitSeparator"),
                        mainMenu.CreateCommandBarAction("ExitRibbonAction"),
                    };
        }

        private void AddItems(ICommandBarItem menu)
        {
            // Events for the separator or the exit action themselves are ignored, so moving them
            // here does not start another move.
            if (_items.Any(item => item.Id.Equals(menu.Id)))
            {
                return;
            }

            foreach (ICommandBarItem item in _items)
            {
                _applicationMenu.Remove(item);
                _applicationMenu.Add(item);
            }
        }

        private void ApplicationMenuItemAdded(object sender, CommandBarItemEventArgs e)
        {
            AddItems(GetActualMenu(e.Item));
        }

        private ICommandBarItem GetActualMenu(ICommandBarItem menuItem)
        {
            if (menuItem is SubCommandBarItem subItem)
            {
                // A wrapped entry is checked by the id of its inner item.
                return subItem.InnerItem;
            }

            return menuItem;
        }

        private void ApplicationMenuItemRemoved(object sender, CommandBarItemEventArgs e)
        {
        }
    }
}
