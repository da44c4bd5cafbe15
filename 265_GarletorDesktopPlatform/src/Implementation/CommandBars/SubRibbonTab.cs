/*
 * Wraps a ribbon tab as a sub command bar by forwarding state, text, key tip and group access to
 * that tab. The tab is kept in its own field as well as passed to the base, so members use it
 * without casting. Setters for Parent, CustomizationType and IsCustomItem are ignored, and their
 * values come from the parent tab.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
    internal class SubRibbonTab : SubCommandBar, ISubRibbonTab
    {
        /// <summary>
        /// Typed copy of the tab given to the base constructor; every forwarding member reads it.
        /// </summary>
        private readonly IRibbonTab _parentRibbonTab;

        public SubRibbonTab(IRibbonTab parentTab, IActionService actionService)
            : base(parentTab, actionService)
        {
            _parentRibbonTab = parentTab;
        }

        #region ICommandBarItem
        /// <summary>
        /// Updates the state of the command bar
        /// </summary>
        public bool Enabled
        {
            get { return _parentRibbonTab.Enabled; }
            set { _parentRibbonTab.Enabled = value; }
        }

        /// <summary>
        /// Updates the visibility of the command bar
        /// </summary>
        public bool Visible
        {
            get { return _parentRibbonTab.Visible; }
            set { _parentRibbonTab.Visible = value; }
        }

        public ICommandBar Parent
        {
            get { return _parentRibbonTab.Parent; }
            set
            {
                // do nothing
            }
        }
        #endregion

        #region IRibbonCustomizationItem

        public CustomizationType? CustomizationType
        {
            get { return _parentRibbonTab.CustomizationType; }
            set
            {
                // do nothing
            }
        }

        public bool? IsCustomItem
        {
            get { return _parentRibbonTab.IsCustomItem; }
            set
            {
                // do nothing
            }
        }

        #endregion

        /// <summary>
        /// Creates the parent tab's native item only while the tab is visible; otherwise the
        /// collection is left unchanged.
        /// </summary>
        public void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            if (Visible)
            {
                _parentRibbonTab.Create(nativeCommandBarItemCollection, index);
            }
        }

        /// <summary>
        /// Disposes the parent tab itself, so the tab is gone for every holder, not just for this
        /// wrapper.
        /// </summary>
        public void Dispose()
        {
            _parentRibbonTab.Dispose();
        }

        #region string/id properties
        public string Text
        {
            get { return _parentRibbonTab.Text; }
            set { _parentRibbonTab.Text = value; }
        }

        public string KeyTip
        {
            get { return _parentRibbonTab.KeyTip; }
            set { _parentRibbonTab.KeyTip = value; }
        }

        public IEnumerable<IRibbonGroup> Groups
        {
            get { return _parentRibbonTab.Groups; }
        }

        /// <summary>
        /// The new group is created on the parent tab. It therefore also appears in Groups, which
        /// is the parent's own sequence.
        /// </summary>
        public IRibbonGroup CreateRibbonGroup(string id, string text)
        {
            return _parentRibbonTab.CreateRibbonGroup(id, text);
        }
        #endregion
    }
}
