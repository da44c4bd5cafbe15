/*
 * Exposes a parent menu as a SubCommandBar. Items added through it are wrapped and gated by
 * VisibleInParent like any sub bar, while the menu's text, icon, enabled and visible state stay
 * the parent menu's. The constructor subscribes to the parent's Showing event and re-raises it
 * with the SubMenu as sender, so listeners on the wrapper hear every showing of the shared menu.
 */
using System;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
    internal class SubMenu : SubCommandBar, ISubMenu
    {
        public SubMenu(IMenu parentMenu, IActionService actionService) : base(parentMenu, actionService)
        {
            parentMenu.Showing += parentMenu_Showing;
        }

        private void parentMenu_Showing(object sender, EventArgs e)
        {
            Showing?.Invoke(this, EventArgs.Empty);
        }

        public IMenu ParentMenu
        {
            get
            {
                return (IMenu)ParentCommandBar;
            }
        }

        public event EventHandler Showing;

        public string Text
        {
            get
            {
                return ParentMenu.Text;
            }
            set
            {
                ParentMenu.Text = value;
            }
        }

        public Icon Icon
        {
            get
            {
                return ParentMenu.Icon;
            }
            set
            {
                ParentMenu.Icon = value;
            }
        }

        public bool Enabled
        {
            get
            {
                return ParentMenu.Enabled;
            }
            set
            {
                ParentMenu.Enabled = value;
            }
        }

        public bool Visible
        {
            get
            {
                return ParentMenu.Visible;
            }
            set
            {
                ParentMenu.Visible = value;
            }
        }

        public CustomizationType? CustomizationType
        {
            get
            {
                return ParentMenu.CustomizationType;
            }
            // CustomizationType, IsCustomItem and Parent are read from the parent menu, and
            // assignments to them are ignored.
            set
            {
            }
        }

        public bool? IsCustomItem
        {
            get
            {
                return ParentMenu.IsCustomItem;
            }
            set
            {
            }
        }

        public ICommandBar Parent
        {
            get
            {
                return ParentMenu.Parent;
            }
            set { }
        }

        public void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            // Creation depends on the parent menu's own Visible, not on VisibleInParent.
            if (Visible)
            {
                ParentMenu.Create(nativeCommandBarItemCollection, index);
            }
        }

        /// <summary>
        /// Disposing the wrapper disposes the shared parent menu.
        /// </summary>
        public void Dispose()
        {
            ParentMenu.Dispose();
        }
    }
}
