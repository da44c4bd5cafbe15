/*
 * Lets a sub set of command bars use the ribbon's quick access toolbar, passing Enabled, Visible,
 * Create and Dispose on to it. Parent, CustomizationType and IsCustomItem are read from the
 * toolbar, and writes to them are ignored.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
    using CommandBars = Garletor.MultiTerm.Desktop.Platform.CommandBars;

    internal class SubRibbonQuickAccessToolbar : SubCommandBar, CommandBars.ISubQuickAccessToolbar
    {
        /// <summary>
        /// Takes any ICommandBar, but every member casts it to IRibbonQuickAccessToolbar, so with a
        /// parent of another type those members throw InvalidCastException when used.
        /// </summary>
        public SubRibbonQuickAccessToolbar(CommandBars.ICommandBar parentCommandBar) 
            : base(parentCommandBar)
        {
        }

        public CommandBars.IRibbonQuickAccessToolbar ParentRibbonQuickAccessToolbar
        {
            get { return (CommandBars.IRibbonQuickAccessToolbar)ParentCommandBar; }
        }

        #region ICommandBarItem Members

        public bool Enabled
        {
            get { return ParentRibbonQuickAccessToolbar.Enabled; }
            set { ParentRibbonQuickAccessToolbar.Enabled = value; }
        }

        public bool Visible
        {
            get { return ParentRibbonQuickAccessToolbar.Visible; }
            set { ParentRibbonQuickAccessToolbar.Visible = value; }
        }

        public new CommandBars.ICommandBar Parent
        {
            get { return ParentRibbonQuickAccessToolbar.Parent; }
            set
            {
                // ignore Parent for sub command bars
            }
        }

        #endregion

        #region IRibbonCustomizationItem Members

        public CommandBars.CustomizationType? CustomizationType
        {
            get { return ParentRibbonQuickAccessToolbar.CustomizationType; }
            // The value is dropped, so the wrapper never changes the toolbar's customization type.
            set 
            {
                // ignore customization types for sub command bars
            }
        }

        public bool? IsCustomItem
        {
            get { return ParentRibbonQuickAccessToolbar.IsCustomItem; }
            set 
            {
                // ignore IsCustomItem for sub command bars
            }
        }

        #endregion

        #region ICommandBar Members

        public void Create(CommandBars.INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            // Skipped entirely while the toolbar is hidden, so nothing is inserted at index.
            if (Visible)
            {
                ParentRibbonQuickAccessToolbar.Create(nativeCommandBarItemCollection, index);
            }
        }

        public void Dispose()
        {
            // Disposes the shared quick access toolbar itself.
            ParentRibbonQuickAccessToolbar.Dispose();
        }

        #endregion
    }
}
