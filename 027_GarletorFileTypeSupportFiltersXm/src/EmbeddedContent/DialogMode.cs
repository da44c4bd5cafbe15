/*
 * Two modes for a dialog: adding an item or editing one.
 */
using System.Windows.Forms;

using Garletor.FileTypeSupport.Filters.WinUI;

namespace Garletor.FileTypeSupport.Filters.Xml.WinUI.EmbeddedContent
{
    public enum DialogMode
    {
        Add,
        Edit
    }

}
