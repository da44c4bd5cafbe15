using System;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Event data carrying the toolbar an event refers to.
    /// </summary>
    public class ToolBarEventArgs : EventArgs
    {
        public ToolBarEventArgs(IToolBar toolBar)
        {
            ToolBar = toolBar;
        }

        public IToolBar ToolBar { get; set; }
    }
}
