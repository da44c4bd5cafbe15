/*
 * Carries the source object of the chosen settings entry to Selected handlers.
 */
using System;

namespace Garletor.Desktop.Common.BlankSettings
{
    public class SelectedEventArgs : EventArgs
    {
        public SelectedEventArgs(object selectedItem)
	    {
            SelectedItem = selectedItem;
	    }

        public object SelectedItem { get; }
    }
}
