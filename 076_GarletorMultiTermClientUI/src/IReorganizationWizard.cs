using Garletor.Enterprise2.Platform.Contracts.IdentityModel;
using Garletor.MultiTerm.Client.Connectors;

namespace Garletor.MultiTerm.Client.UI
{
    /// <summary>
    /// Contract for the reorganization wizard: the connector, termbase name and attributes are set
    /// before ShowDialog, and Report and DetailedReport are read afterwards.
    /// </summary>
    public interface IReorganizationWizard
    {
        /// <summary>
        /// Terminology connector to the Server
        /// </summary>
        ITerminologyConnector TerminologyConnector { get; set; }

        /// <summary>
        /// Api name of the Termbase  to be Reorganized
        /// </summary>
        string TermbaseApiName { get; set; }

        /// <summary>
        /// Encrypt file attribute that set on the Reorganized Termbase.
        /// </summary>
        bool Encrypt { get; set; }

        /// <summary>
        /// Read Only file attribute that set on the Reorganized Termbase.
        /// </summary>
        bool ReadOnly { get; set; }

        /// <summary>
        /// IsExpires Value of the Reorganized Termbase.
        /// </summary>
        bool Expires { get; set; }

        /// <summary>
        /// Expiration date integer value.
        /// </summary>
        int ExpirationDateIntVal { get; set; }

        /// <summary>
        /// Expiration date value.
        /// </summary>
        System.DateTime ExpirationDate { get; set; }

        /// <summary>
        /// Reorganization report for displaying purposes (brief).
        /// </summary>
        string Report { get; }

        /// <summary>
        /// Reorganization report for displaying purposes (detailed).
        /// </summary>
        string DetailedReport { get; }

        /// <summary>
        /// Displays the reorgnize wizard
        /// </summary>
        bool ShowDialog();
    }
}
