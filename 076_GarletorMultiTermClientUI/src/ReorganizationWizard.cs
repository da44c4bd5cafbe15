using System;
using Garletor.MultiTerm.Client.Connectors;
using Garletor.MultiTerm.Client.UI.WPF.Reorganization;

namespace Garletor.MultiTerm.Client.UI
{
    /// <summary>
    /// Reorganises a server termbase in the client's reorganisation wizard (a WPF window): the termbase, its server's
    /// connector and the file attributes the wizard starts with are handed to it, and its report is read back.
    /// </summary>
    public class ReorganizationWizard : IReorganizationWizard
    {
        public ITerminologyConnector TerminologyConnector { get; set; }

        public string TermbaseApiName { get; set; }

        public bool Encrypt { get; set; }

        public bool ReadOnly { get; set; }

        public bool Expires { get; set; }

        public int ExpirationDateIntVal
        {
            get { return (int)(ExpirationDate.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds; }
            set { ExpirationDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(value).ToLocalTime(); }
        }

        public DateTime ExpirationDate { get; set; } = DateTime.Today.AddDays(1);

        public string Report { get; private set; } = string.Empty;

        public string DetailedReport { get; private set; } = string.Empty;

        /// <summary>
        /// True when the wizard finished the reorganisation.
        /// </summary>
        public bool ShowDialog()
        {
            var wizard = new WizardDialogBox();
            WizardData data = wizard.WizardData;
            data.TerminologyConnector = TerminologyConnector;
            data.TermbaseApiName = TermbaseApiName;
            data.NeedsEncryption = Encrypt;
            data.ReadOnly = ReadOnly;
            data.Expiring = Expires;
            data.ExpirationDate = ExpirationDate;
            bool finished = wizard.ShowDialog() == true;
            Report = wizard.WizardData.Report;
            DetailedReport = wizard.WizardData.DetailedReport;
            return finished;
        }
    }
}
