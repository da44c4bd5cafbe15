using System;
using System.Windows;

namespace Garletor.Utilities.TWindow.Interop.Clipboard
{
    /// <summary>
    /// The clipboard's content after it changed.
    /// </summary>
    public class ClipboardEventArgs : EventArgs
    {
        public ClipboardEventArgs(IDataObject dataObject)
        {
            DataObject = dataObject;
        }

        /// <summary>
        /// Null when the clipboard could not be read.
        /// </summary>
        public IDataObject DataObject { get; }
    }
}
