using Garletor.MultiTerm.Client.Connectors;
using System;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Client.UI.TermbaseOrganization
{
    /// <summary>
    /// Interface used by Terminology browser.
    /// </summary>   
    public interface IBrowserControl
    {
        /// <summary>
        /// Terminology browser calls this event when an item in the archive browser is double-clicked.
        /// </summary>
        event Action<BrowserControl> ItemDoubleClick;

        /// <summary>
        /// Connector (self-connect or TMS).
        /// </summary>
        ITerminologyConnector Connector { get; set; }

        /// <summary>
        /// Refresh the tree view.
        /// </summary>
        void RefreshData();

        /// <summary>
        /// The actual object clicked on in the browser (e.g. Archive Locator item).
        /// </summary>
        object SelectedObject { get; set; }

        /// <summary>
        /// Text that describes the object clicked on in the treeview.
        /// </summary>
        string SelectedObjectName { get; }

        /// <summary>
        /// Help ID associated with the dialog box card that is currently active.
        /// </summary>
        string HelpId { get; }

        /// <summary>
        /// Are there any errors in the processing this terminology browser? For example,
        /// there are always errors if the mode is AllErrors. 
        /// </summary>
        bool HasErrors { get; }

        /// <summary>
        /// User control that implements this browser.
        /// </summary>
        UserControl GetControl();
    }
}
