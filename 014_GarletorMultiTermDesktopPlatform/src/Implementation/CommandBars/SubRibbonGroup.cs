/*
 * Wraps one ribbon group so that it can be used as an ISubRibbonGroup. Text, layout direction and
 * alignment, Enabled and Visible go straight to the parent group, so a change made through the
 * wrapper is seen by everything that holds that group. Reads of Parent, CustomizationType and
 * IsCustomItem come from the parent, and writes to them are ignored. Unlike the menu and ribbon
 * wrappers, it subscribes to no parent event.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
    using CommandBars = Garletor.MultiTerm.Desktop.Platform.CommandBars;

    internal class SubRibbonGroup : SubCommandBar, CommandBars.ISubRibbonGroup
    {
        public SubRibbonGroup(CommandBars.IRibbonGroup parentRibbonGroup)
            : base(parentRibbonGroup)
        {
        }

        public CommandBars.IRibbonGroup ParentRibbonGroup
        {
            // Cast on each read; the constructor accepts only an IRibbonGroup.
            get { return (CommandBars.IRibbonGroup)ParentCommandBar; }
        }

        #region ICommandBarItem Members

        public bool Enabled
        {
            get { return ParentRibbonGroup.Enabled; }
            set { ParentRibbonGroup.Enabled = value; }
        }

        public bool Visible
        {
            get { return ParentRibbonGroup.Visible; }
            set { ParentRibbonGroup.Visible = value; }
        }

        public new CommandBars.ICommandBar Parent
        {
            get { return ParentRibbonGroup.Parent; }
            // The wrapper cannot be moved: the value is dropped, and Parent keeps returning the
            // group's own parent.
            set
            {
                // ignore Parent for sub command bars
            }
        }

        #endregion

        #region ICommandBarItem Members

        public CommandBars.CustomizationType? CustomizationType
        {
            get { return ParentRibbonGroup.CustomizationType; }
            set 
            {
                // ignore customization types for sub command bars
            }
        }

        public bool? IsCustomItem
        {
            get { return ParentRibbonGroup.IsCustomItem; }
            set 
            {
                // ignore IsCustomItem for sub command bars
            }
        }

        #endregion

        #region ICommandBar Members

        public void Create(CommandBars.INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            // A hidden group adds nothing to the native collection.
            if (Visible)
            {
                ParentRibbonGroup.Create(nativeCommandBarItemCollection, index);
            }
        }

        public void Dispose()
        {
            // Disposes the parent group itself.
            ParentRibbonGroup.Dispose();
        }

        #endregion

        #region IRibbonGroup Members

        public string Text
        {
            get { return ParentRibbonGroup.Text; }
            set { ParentRibbonGroup.Text = value; }
        }

        public CommandBars.LayoutDirection LayoutDirection
        {
            get { return ParentRibbonGroup.LayoutDirection; }
            // Layout settings are stored only on the parent group, so every wrapper of it reports
            // the same values.
            set { ParentRibbonGroup.LayoutDirection = value; }
        }

        public CommandBars.LayoutAlignment LayoutAlignment
        {
            get { return ParentRibbonGroup.LayoutAlignment; }
            set { ParentRibbonGroup.LayoutAlignment = value; }
        }

        #endregion
    }
}
