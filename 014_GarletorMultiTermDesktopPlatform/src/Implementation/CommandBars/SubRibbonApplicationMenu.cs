/*
 * Wraps the ribbon's application menu for one sub set of command bars and passes Enabled, Visible,
 * Create, Dispose and OpenMenuItem on to the parent menu. Parent, CustomizationType and
 * IsCustomItem are read from the parent, and writes to them are discarded. The parent's Showing
 * event is relayed with the wrapper as sender.
 */
using System;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
    using CommandBars = Garletor.MultiTerm.Desktop.Platform.CommandBars;

    internal class SubRibbonApplicationMenu : SubCommandBar, CommandBars.ISubApplicationMenu
    {
        public SubRibbonApplicationMenu(CommandBars.IRibbonApplicationMenu parentApplicationMenu)
            : base(parentApplicationMenu)
        {
            // Relays the parent's Showing event; it is attached once, in the constructor.
            parentApplicationMenu.Showing += new EventHandler(ParentRibbonApplicationMenuShowing);
        }

        public CommandBars.IRibbonApplicationMenu ParentRibbonApplicationMenu
        {
            // Cast on each read; the constructor accepts only an IRibbonApplicationMenu.
            get { return (CommandBars.IRibbonApplicationMenu)ParentCommandBar; }
        }

        public event EventHandler Showing;

        #region ICommandBarItem Members

        public bool Enabled
        {
            get { return ParentRibbonApplicationMenu.Enabled; }
            set { ParentRibbonApplicationMenu.Enabled = value; }
        }

        public bool Visible
        {
            get { return ParentRibbonApplicationMenu.Visible; }
            set { ParentRibbonApplicationMenu.Visible = value; }
        }

        public new CommandBars.ICommandBar Parent
        {
            get { return ParentRibbonApplicationMenu.Parent; }
            set
            {
                // ignore Parent for sub command bars
            }
        }

        #endregion

        #region IRibbonCustomizationItem Members

        public CommandBars.CustomizationType? CustomizationType
        {
            get { return ParentRibbonApplicationMenu.CustomizationType; }
            set 
            {
                // ignore customization types for sub command bars
            }
        }

        public bool? IsCustomItem
        {
            get { return ParentRibbonApplicationMenu.IsCustomItem; }
            set 
            {
                // ignore IsCustomItem for sub command bars
            }
        }

        #endregion

        #region ICommandBar Members

        public void Create(CommandBars.INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            // Nothing is created while the parent menu is hidden.
            if (Visible)
            {
                ParentRibbonApplicationMenu.Create(nativeCommandBarItemCollection, index);
            }
        }

        public void Dispose()
        {
            // Disposes the shared application menu, not a copy of it.
            ParentRibbonApplicationMenu.Dispose();
        }

        #endregion

        #region private methods

        private void ParentRibbonApplicationMenuShowing(object sender, EventArgs e)
        {
            // The sender becomes this wrapper, and the parent's arguments are replaced by
            // EventArgs.Empty.
            if (Showing != null)
            {
                Showing(this, EventArgs.Empty);
            }
        }

        #endregion

        #region IApplicationMenu Members

        public void OpenMenuItem(string menuItemKey)
        {
            // The key is passed on unchanged; the parent decides what happens for a key it does
            // not know.
            this.ParentRibbonApplicationMenu.OpenMenuItem(menuItemKey);
        }

        #endregion
    }
}
