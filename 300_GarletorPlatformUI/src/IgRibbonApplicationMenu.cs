/*
 * Wraps the ribbon's backstage application menu as a command bar whose native collection is the
 * navigation menu's tools. Three fixed entries (an account page, a separator and an exit action)
 * are added at construction and kept at the end: whenever another item is added, each fixed entry
 * is removed and appended again. Visibility depends both on an explicit flag and on whether any
 * non-separator item is visible.
 */
using System;
using System.Linq;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Platform.UI.Ribbon_Customization;

namespace Garletor.Platform.UI
{
    internal sealed class IgRibbonApplicationMenu : IgCommandBar, IRibbonApplicationMenu
    {
        private readonly ICommandBarItem[] _items;
        private readonly ApplicationMenu2010 _nativeMenu;
        private bool _visible = true;

        public IgRibbonApplicationMenu(IStudioWindow window, string id, ApplicationMenu2010 nativeMenu, IInternalUIFactory internalUIFactory) : 
            base(window, id, nativeMenu.NavigationMenu.Tools)
        {
           _nativeMenu = nativeMenu;
           // The fixed entries are stored in _items so OnItemAdded can recognise them and move
           // them to the end.
           var accountMenuControlTag  = internalUIFactory.CreateBackStageControlItem("UserAccountMenu", StringResources.AccountMenuHeader, internalUIFactory.CreateAccountMenuPageControl());
           _items = new[] { accountMenuControlTag, internalUIFactory.CreateCommandBarSeparator("ExitSeparator"), CreateCommandBarAction("ExitRibbonAction") };
           AddRange(_items);
        }

        public event EventHandler Showing;

        public bool Enabled { get; set; } = true;

        public bool Visible
        {
            get
            {
                // Hidden when switched off explicitly; otherwise visible only if some item other
                // than a separator is visible, so a menu holding only separators stays hidden.
                if (!_visible) return false;
                return Items.Any(item => item.Visible && !IsCommandBarSeparator(item));
            }
            set { _visible = value; }
        }

        /// <summary>
        /// The application menu has no parent bar: the getter returns null and any assignment
        /// throws.
        /// </summary>
        public ICommandBar Parent
        {
            get { return null; }
            set { throw new InvalidOperationException(); }
        }

        /// <summary>
        /// Opens the menu at the item with the given key; an unknown key does nothing.
        /// </summary>
        public void OpenMenuItem(string menuItemKey)
        {
            // The search covers all tools; only popup tools become the active content, while other
            // tools just drop the menu down.
            var toolItem = _nativeMenu.NavigationMenu.Tools.All.OfType<ToolBase>().FirstOrDefault(item => item.Key == menuItemKey);
            if (toolItem != null)
            {
                _nativeMenu.DropDown();

                if (toolItem is PopupToolBase popupTool)
                {
                    _nativeMenu.NavigationMenu.ActiveContentTool = popupTool;
                }
            }
        }

        /// <summary>
        /// The native menu belongs to the ribbon, so there is nothing to create.
        /// </summary>
        public void Create(Garletor.Platform.Interfaces.CommandBars.INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
        }

        public void Dispose()
        {
            foreach (ICommandBarItem item in Items)
            {
                item.Dispose();
            }
        }

        protected override void OnItemAdded(ICommandBarItem item, int index)
        {
            base.OnItemAdded(item, index);
            // Actions in this menu are shown without icons.
            var action = item.GetItem() as IgCommandBarAction;
            if (action != null)
            {
                action.ShowIcon = false;
            }
            // Re-adding a fixed entry calls this method again; the early return for fixed ids
            // keeps that from recursing.
            if (_items.Any(i => i.Id.Equals(item.Id)))
            {
                return;
            }
            //this is here because we would like to have the account menu and Exit always last in the application menu list
            foreach (ICommandBarItem commandBarItem in _items)
            {
                // Remove then Add appends each fixed entry after the new item in its original
                // order, so account, separator and exit stay last.
                Remove(commandBarItem);
                Add(commandBarItem);
            }
        }
    }
}
