/*
 * Presents the parent menu through ISubMenu. Text, icon, enabled and visible state are read from
 * and written to the parent itself, so a change made through the wrapper changes the shared menu.
 * Customization type, the custom-item flag and Parent can be read, but writes to them are dropped.
 * The constructor subscribes to the parent's Showing event and re-raises it from the wrapper.
 */
using System;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using System.Drawing;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
    using CommandBars = Garletor.MultiTerm.Desktop.Platform.CommandBars;

    internal class SubMenu : SubCommandBar, CommandBars.ISubMenu
    {
        public SubMenu(CommandBars.IMenu parentMenu)
            : base(parentMenu)
        {
            // Subscribed once, when the wrapper is built, so the wrapper relays Showing from the
            // start.
            parentMenu.Showing += new EventHandler(parentMenu_Showing);
        }

        public CommandBars.IMenu ParentMenu
        {
            // Cast on every read; the constructor accepts only an IMenu.
            get { return (CommandBars.IMenu)ParentCommandBar; }
        }

        public event EventHandler Showing;

        public string Text
        {
            get { return ParentMenu.Text; }
            set { ParentMenu.Text = value; }
        }

        public System.Drawing.Icon Icon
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
            get { return ParentMenu.Enabled; }
            set { ParentMenu.Enabled = value; }
        }

        public bool Visible
        {
            get { return ParentMenu.Visible; }
            set { ParentMenu.Visible = value; }
        }

        public CommandBars.CustomizationType? CustomizationType
        {
            get { return ParentMenu.CustomizationType; }
            set 
            {
                // ignore customization types for sub command bars
            }
        }

        public bool? IsCustomItem
        {
            get { return ParentMenu.IsCustomItem; }
            set 
            {
                // ignore IsCustomItem for sub command bars
            }
        }

        public CommandBars.ICommandBar Parent
        {
            get { return ParentMenu.Parent; }
            set
            {
                // ignore Parent for sub command bars
            }
        }

        public void Create(CommandBars.INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            // The parent menu is built into the native collection at index only while it is
            // visible; otherwise nothing is added.
            if (Visible)
            {
                ParentMenu.Create(nativeCommandBarItemCollection, index);
            }
        }

        public void Dispose()
        {
            // Disposes the shared parent menu, not just this wrapper.
            ParentMenu.Dispose();
        }

        #region private methods

        private void parentMenu_Showing(object sender, EventArgs e)
        {
            if (Showing != null)
            {
                // Re-raised with the wrapper as sender and empty arguments, in place of the
                // parent's sender and arguments.
                Showing(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
