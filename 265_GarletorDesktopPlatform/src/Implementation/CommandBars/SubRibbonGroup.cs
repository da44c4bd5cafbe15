/*
 * Presents an existing ribbon group as a sub command bar. Nearly every member reads or writes the
 * same member on the parent group, so changes made through this wrapper show up on the parent and
 * the other way round. The setters of Parent, CustomizationType and IsCustomItem are ignored, so
 * those values always come from the parent.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
    internal class SubRibbonGroup : SubCommandBar, ISubRibbonGroup
    {
        public SubRibbonGroup(IRibbonGroup parentRibbonGroup, IActionService actionService)
            : base(parentRibbonGroup, actionService)
        {
        }

        /// <summary>
        /// Casts the base ParentCommandBar back to IRibbonGroup, and every forwarding member below
        /// goes through it. The cast throws if that value is not a ribbon group.
        /// </summary>
        public IRibbonGroup ParentRibbonGroup
        {
            get { return (IRibbonGroup)ParentCommandBar; }
        }

        #region ICommandBarItem
        /// <summary>
        /// Updates the state of the command bar
        /// </summary>
        public bool Enabled
        {
            get { return ParentRibbonGroup.Enabled; }
            set
            {
                ParentRibbonGroup.Enabled = value;
            }
        }

        /// <summary>
        /// Updates the visibility of the command bar
        /// </summary>
        public bool Visible
        {
            get { return ParentRibbonGroup.Visible; }
            set
            {
                ParentRibbonGroup.Visible = value;
            }
        }

        public ICommandBar Parent
        {
            get { return ParentRibbonGroup.Parent; }
            set
            {
                // do nothing
            }
        }
        #endregion

        #region IRibbonCustomizationItem

        public CustomizationType? CustomizationType
        {
            get { return ParentRibbonGroup.CustomizationType; }
            set
            {
                // do nothing
            }
        }

        public bool? IsCustomItem
        {
            get { return ParentRibbonGroup.IsCustomItem; }
            set
            {
                // do nothing
            }
        }

        #endregion

        /// <summary>
        /// Builds the native item only when the parent group is visible, passing the same
        /// collection and index on. When the group is hidden, nothing is inserted at that index.
        /// </summary>
        public void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            if (Visible)
            {
                ParentRibbonGroup.Create(nativeCommandBarItemCollection, index);
            }
        }

        /// <summary>
        /// Disposing the wrapper disposes the parent group itself, not just this view of it, so
        /// anything else holding that group sees it disposed.
        /// </summary>
        public void Dispose()
        {
            ParentRibbonGroup.Dispose();
        }

        #region string/id properties
        public string Text
        {
            get { return ParentRibbonGroup.Text; }
            set { ParentRibbonGroup.Text = value; }
        }
        #endregion

        #region layout properties
        public LayoutDirection LayoutDirection
        {
            get { return ParentRibbonGroup.LayoutDirection; }
            set { ParentRibbonGroup.LayoutDirection = value; }
        }

        public LayoutAlignment LayoutAlignment
        {
            get { return ParentRibbonGroup.LayoutAlignment; }
            set { ParentRibbonGroup.LayoutAlignment = value; }
        }
        #endregion
    }
}
