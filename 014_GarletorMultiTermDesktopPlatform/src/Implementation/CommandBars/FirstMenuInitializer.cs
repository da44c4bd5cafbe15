/*
 * Keeps a separator and an exit action attached to whichever menu is currently first in the main
 * menu. Both items are created once in the constructor and are later moved, never recreated. When
 * an item lands at index 0, the handler unwraps it to its menu, takes the two items off the
 * previous first menu and appends them to the new one. The constructor places the items nowhere,
 * so it must subscribe before the first menu is added.
 */
using System;
using System.Collections.Generic;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
    internal class FirstMenuInitializer
    {
        private IMenu _mainMenu;
        private ICommandBarItem[] _items;
        private IMenu _currentFirstMenu;

        public FirstMenuInitializer(IMenu mainMenu)
        {
            _mainMenu = mainMenu;
            _items = CreateItems(_mainMenu);
            _mainMenu.ItemAdded += _mainMenu_ItemAdded;
            _mainMenu.ItemRemoved += _mainMenu_ItemRemoved;
        }

        private static ICommandBarItem[] CreateItems(IMenu mainMenu)
        {
            return new ICommandBarItem[]
                    {
                        mainMenu.CreateCommandBarSeparator("ExitSeparator"),
                        mainMenu.CreateCommandBarAction("ExitAction"),
                    };
        }

        private void AddItems(IMenu menu)
        {
            if (_currentFirstMenu != null)
            {
                foreach (ICommandBarItem item in _items)
                {
                    _currentFirstMenu.Remove(item);
                }
            }

            _currentFirstMenu = menu;
            _currentFirstMenu.AddRange(_items);
        }

        private void _mainMenu_ItemAdded(object sender, CommandBarItemEventArgs e)
        {
            if (e.Index == 0)
            {
                // new first item, add the items here

                AddItems(GetActualMenu(e.Item));
            }
        }

        private IMenu GetActualMenu(ICommandBarItem menuItem)
        {
            // A first item wrapped in SubCommandBarItem is unwrapped to its inner menu; an item
            // that is neither that nor an IMenu makes the cast throw.
            SubCommandBarItem subItem = menuItem as SubCommandBarItem;
            if (subItem != null)
            {
                return (IMenu)subItem.InnerItem;
            }

            return (IMenu)menuItem;
        }

        private void _mainMenu_ItemRemoved(object sender, CommandBarItemEventArgs e)
        {
        }
    }
}
