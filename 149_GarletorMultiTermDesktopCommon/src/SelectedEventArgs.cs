/*
 * Carries the object chosen in a selection, untyped, so a receiver tests it for the kinds it
 * handles.
 */
using System;

namespace Garletor.MultiTerm.Desktop.Common
{
    public class SelectedEventArgs : EventArgs
    {
        private readonly object _selectedItem;

        public SelectedEventArgs(object selectedItem)
        {
            _selectedItem = selectedItem;
        }

        public object SelectedItem
        {
            get
            {
                return _selectedItem;
            }
        }
    }
}
