using Garletor.MultiTerm.Client.Connectors;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Client.UI.TermbaseOrganization
{
    /// <summary>
    /// Interface used by Terminology browser dialog (can be hosted by terminology browser).
    /// </summary>
    public interface IServerBrowserDialog
    {
        /// <summary>
        /// Connector (self-connect or TMS.
        /// </summary>
        ITerminologyConnector Connector { get; set; }

        /// <summary>
        /// Show the dialog.
        /// </summary>
        /// <param name="owner">Parent window.</param>
        DialogResult ShowDialog(IWin32Window owner);

        /// <summary>
        /// Refresh the tree view.
        /// </summary>
        void RefreshData();

        /// <summary>
        /// Are there any errors in the processing this terminology browser? For example,
        /// there are always errors if the mode is AllErrors.
        /// </summary>
        bool HasErrors { get; }

        /// <summary>
        /// Text that describes the first selected object clicked on in the archive browser.
        /// </summary>
        string SelectedServerObjectName { get; }

        /// <summary>
        /// The first selected object in terminology server.
        /// </summary>
        object SelectedServerObject { get; set; }

        /// <summary>
        /// Dispose object.
        /// </summary>
        void Dispose();

        /// <summary>
        /// Has the object been disposed..
        /// </summary>
        bool IsDisposed { get; }
    }
}
