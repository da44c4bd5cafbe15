/*
 * Exposes one ribbon tab as an ISubRibbonTab. Text, key tip, Enabled, Visible, group creation and
 * the group list all act on the wrapped tab, so groups created here are added to the shared tab
 * and are returned as the tab gives them, not wrapped in SubRibbonGroup. Parent, CustomizationType
 * and IsCustomItem are read from the tab, and writes to them are ignored.
 */
using System.Collections.Generic;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
    using CommandBars = Garletor.MultiTerm.Desktop.Platform.CommandBars;

    internal class SubRibbonTab : SubCommandBar, CommandBars.ISubRibbonTab
    {
        public SubRibbonTab(CommandBars.IRibbonTab parentTab)
            : base(parentTab)
        {
        }

        public CommandBars.IRibbonTab RibbonTab
        {
            // Cast on every read; the constructor accepts only an IRibbonTab.
            get { return (CommandBars.IRibbonTab)ParentCommandBar; }
        }

        public IRibbon Ribbon
        {
            get;
            private set;
        }

        #region ICommandBarItem Members

        public bool Enabled
        {
            get { return RibbonTab.Enabled; }
            set { RibbonTab.Enabled = value; }
        }

        public bool Visible
        {
            get { return RibbonTab.Visible; }
            set { RibbonTab.Visible = value; }
        }

        public new CommandBars.ICommandBar Parent
        {
            get { return RibbonTab.Parent; }
            set
            {
                // ignore Parent for sub command bars
            }
        }

        #endregion

        #region ICommandBarItem Members

        public CommandBars.CustomizationType? CustomizationType
        {
            get { return RibbonTab.CustomizationType; }
            set 
            {
                // ignore customization types for sub command bars
            }
        }

        public bool? IsCustomItem
        {
            get { return RibbonTab.IsCustomItem; }
            set 
            {
                // ignore IsCustomItem for sub command bars
            }
        }

        #endregion

        #region ICommandBar Members

        public void Create(CommandBars.INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            // A hidden tab is not built into the native collection.
            if (Visible)
            {
                RibbonTab.Create(nativeCommandBarItemCollection, index);
            }
        }

        public void Dispose()
        {
            // Disposes the shared tab, not only the wrapper.
            RibbonTab.Dispose();
        }

        #endregion

        #region IRibbonTab Members

        public string Text
        {
            get { return RibbonTab.Text; }
            set { RibbonTab.Text = value; }
        }

        public string KeyTip
        {
            get { return RibbonTab.KeyTip; }
            // Stored on the tab itself, so every wrapper of that tab shows the same key tip.
            set { RibbonTab.KeyTip = value; }
        }

        public CommandBars.IRibbonGroup CreateRibbonGroup(string id, string text)
        {
            return RibbonTab.CreateRibbonGroup(id, text);
        }

        public CommandBars.IRibbonGroup CreateRibbonGroup(string id, string text, ICommandBarAction action)
        {
            // Works like the two-argument overload but also passes the action to the tab.
            return RibbonTab.CreateRibbonGroup(id, text, action);
        }

        public IEnumerable<CommandBars.IRibbonGroup> Groups
        {
            // Returns the tab's own sequence, which includes groups added by other holders of the
            // tab.
            get { return RibbonTab.Groups; }
        }

        #endregion
    }
}
