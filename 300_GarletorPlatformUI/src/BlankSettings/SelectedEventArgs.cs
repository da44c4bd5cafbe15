/*
 * Event data carrying the object chosen in the settings list, handed unchanged to Selected
 * handlers.
 */
using System;

namespace Garletor.Platform.UI.BlankSettings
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
