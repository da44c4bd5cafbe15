/*
 * Keeps the ribbon's selected tab on the first tab. When a tab is inserted at index 0 it becomes
 * selected. When the tab at index 0 is removed, the first remaining tab is selected, or null when
 * no tabs are left.
 */
using System;
using System.Linq;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
    internal class FirstRibbonInitializer
    {
        private readonly IRibbon _ribbon;

        public FirstRibbonInitializer(IRibbon ribbon)
        {
            _ribbon = ribbon;
            ribbon.ItemAdded += RibbonItemAdded;
            ribbon.ItemRemoved += RibbonItemRemoved;
        }

        private void RibbonItemAdded(object sender, CommandBarItemEventArgs e)
        {
            if (e.Index == 0)
            {
                UpdateSelectedTab(GetActualRibbonTab(e.Item));
            }
        }

        private void RibbonItemRemoved(object sender, CommandBarItemEventArgs e)
        {
            if (e.Index == 0)
            {
                UpdateSelectedTab(_ribbon.Tabs.FirstOrDefault());
            }
        }

        private void UpdateSelectedTab(IRibbonTab item)
        {
            _ribbon.SelectedTab = item;
        }

        private IRibbonTab GetActualRibbonTab(ICommandBarItem item)
        {
            var subItem = item as SubCommandBarItem;
            if (subItem != null)
            {
                // A wrapped item must hold an IRibbonTab or the cast throws; an item that is
                // neither wrapped nor a tab yields null, which clears the selection.
                return (IRibbonTab)subItem.InnerItem;
            }

            var ribbonTab = item as IRibbonTab;
            if (ribbonTab != null)
            {
                return ribbonTab;
            }

            return null;
        }
    }
}
