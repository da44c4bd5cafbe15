using System;

namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// The ribbon application menu; OpenMenuItem opens the entry with the given key.
    /// </summary>
    public interface IRibbonApplicationMenu : ICommandBar, ICommandBarItem, IRibbonCustomizationItem
    {
        event EventHandler Showing;

        void OpenMenuItem(string menuItemKey);
    }
}
