/*
 * Presents a shared ribbon through ISubRibbon and forwards every member to the parent ribbon it
 * wraps. Enabled, Visible, the tab list, tab creation and the selected tab all act on the parent,
 * so tabs created here belong to the shared ribbon and are returned unwrapped. Reads of Parent,
 * CustomizationType and IsCustomItem come from the parent, and writes to them are ignored. The
 * parent's Showing event is re-raised with the wrapper as sender.
 */
using System;
using System.Collections.Generic;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
    using CommandBars = Garletor.MultiTerm.Desktop.Platform.CommandBars;

    internal class SubRibbon : SubCommandBar, CommandBars.ISubRibbon
    {
        public SubRibbon(CommandBars.IRibbon parentRibbon)
            : base(parentRibbon)
        {
            // Subscribed in the constructor, so the wrapper relays Showing from the moment it
            // exists.
            parentRibbon.Showing += new EventHandler(ParentMenuShowing);
        }

        public CommandBars.IRibbon ParentRibbon
        {
            get { return (CommandBars.IRibbon)ParentCommandBar; }
        }

        public event EventHandler Showing;

        #region ICommandBarItem Members

        public bool Enabled
        {
            get { return ParentRibbon.Enabled; }
            set { ParentRibbon.Enabled = value; }
        }

        public bool Visible
        {
            get { return ParentRibbon.Visible; }
            set { ParentRibbon.Visible = value; }
        }

        /// <summary>
        /// Hides the base class's Parent member; reads come from the parent ribbon.
        /// </summary>
        public new CommandBars.ICommandBar Parent
        {
            get { return ParentRibbon.Parent; }
            set
            {
                // ignore Parent for sub command bars
            }
        }

        #endregion

        #region IRibbonCustomizationItem Members

        public CommandBars.CustomizationType? CustomizationType
        {
            get { return ParentRibbon.CustomizationType; }
            set 
            {
                // ignore customization types for sub command bars
            }
        }

        public bool? IsCustomItem
        {
            get { return ParentRibbon.IsCustomItem; }
            set 
            {
                // ignore IsCustomItem for sub command bars
            }
        }

        #endregion

        #region ICommandBar Members

        public void Create(CommandBars.INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            // The ribbon is built into the native collection only while the parent ribbon is
            // visible.
            if (Visible)
            {
                ParentRibbon.Create(nativeCommandBarItemCollection, index);
            }
        }

        public void Dispose()
        {
            // Disposes the parent ribbon itself, which every other wrapper of it also uses.
            ParentRibbon.Dispose();
        }

        #endregion

        #region IRibbon Members

        /// <summary>
        /// Virtual, so a derived class can override it. Here the tab comes from the parent ribbon
        /// and is not wrapped in a SubRibbonTab.
        /// </summary>
        public virtual CommandBars.IRibbonTab CreateRibbonTab(string id, string text)
        {
            return ((CommandBars.IRibbon)this.ParentCommandBar).CreateRibbonTab(id, text);
        }

        public IEnumerable<CommandBars.IRibbonTab> Tabs
        {
            get { return ((CommandBars.IRibbon)this.ParentCommandBar).Tabs; }
        }

        public CommandBars.IRibbonTab SelectedTab
        {
            get { return ((CommandBars.IRibbon)this.ParentCommandBar).SelectedTab; }
            // Setting the selected tab here changes it on the shared ribbon.
            set { ((CommandBars.IRibbon)this.ParentCommandBar).SelectedTab = value; }
        }

        #endregion

        #region private methods

        private void ParentMenuShowing(object sender, EventArgs e)
        {
            if (Showing != null)
            {
                Showing(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
