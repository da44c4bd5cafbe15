/*
 * Event data carrying a progress header item and the integer position of a page.
 */
using Garletor.Desktop.Platform.Wizard;

namespace Garletor.Desktop.Platform.Implementation.Wizard.EventArgs
{
    public class SelectedPageEventArgs : System.EventArgs
    {
        public IProgressHeaderItem ProgressHeaderItem { get; set; }
        public int PagePosition { get; set; }
    }
}
