/*
 * Lets a view add items to the ribbon's application menu through the SubCommandBar machinery.
 * Every menu property, including Parent, forwards both ways to the parent application menu.
 */
using System;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
    /// <summary>
    /// A view's share of the ribbon's application menu; the menu's own state is its parent's.
    /// </summary>
    internal class SubRibbonApplicationMenu : SubCommandBar, ISubApplicationMenu
    {
        private readonly IRibbonApplicationMenu _parentApplicationMenu;

        public SubRibbonApplicationMenu(IRibbonApplicationMenu parentApplicationMenu, IActionService actionService)
            : base(parentApplicationMenu, actionService)
        {
            _parentApplicationMenu = parentApplicationMenu;
        }

        public event EventHandler Showing
        {
            // Handlers are attached to the parent menu's event directly rather than relayed, so
            // the sender they receive is whatever the parent menu passes.
            add => _parentApplicationMenu.Showing += value;
            remove => _parentApplicationMenu.Showing -= value;
        }

        public void OpenMenuItem(string menuItemKey)
        {
            _parentApplicationMenu.OpenMenuItem(menuItemKey);
        }

        public bool Enabled
        {
            get => _parentApplicationMenu.Enabled;
            set => _parentApplicationMenu.Enabled = value;
        }

        public bool Visible
        {
            get => _parentApplicationMenu.Visible;
            set => _parentApplicationMenu.Visible = value;
        }

        public ICommandBar Parent
        {
            // Parent assignments reach the parent menu, whereas SubMenu ignores them.
            get => _parentApplicationMenu.Parent;
            set => _parentApplicationMenu.Parent = value;
        }

        public CustomizationType? CustomizationType
        {
            get => _parentApplicationMenu.CustomizationType;
            set => _parentApplicationMenu.CustomizationType = value;
        }

        public bool? IsCustomItem
        {
            get => _parentApplicationMenu.IsCustomItem;
            set => _parentApplicationMenu.IsCustomItem = value;
        }

        public void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            // Creation is forwarded without a visibility check, unlike SubMenu and
            // SubCommandBarItem.
            _parentApplicationMenu.Create(nativeCommandBarItemCollection, index);
        }

        /// <summary>
        /// The menu belongs to the window; a view's share does not dispose it.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
