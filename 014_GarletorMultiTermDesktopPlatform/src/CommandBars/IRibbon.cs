/*
 * The ribbon command bar: it creates tabs from an id and text, lists them through Tabs, lets the
 * selected tab be read and set, and raises Showing.
 */
using System;
using System.Collections.Generic;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public interface IRibbon : ICommandBar, ICommandBarItem, IRibbonCustomizationItem
    {
        event EventHandler Showing;

        IRibbonTab CreateRibbonTab(string id, string text);

        IEnumerable<IRibbonTab> Tabs { get; }

        IRibbonTab SelectedTab { get; set; }
    }
}
