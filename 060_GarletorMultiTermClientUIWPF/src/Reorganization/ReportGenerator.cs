using System;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Garletor.MultiTerm.Client.UI.WPF.Reorganization {
    /// <summary>
    /// The text of a reorganisation's report: the termbase and what was asked, the entries the encryption had trouble
    /// with, the expiry date, errors, and the end.
    /// </summary>
    internal class ReportGenerator {
        private readonly StringBuilder _report = new StringBuilder();
        private int _entryErrorCount;

        public string Report => _report.ToString();

        public void StartTermbaseReport(string termbaseName, bool needsEncryption, bool readOnly, int entryCount) {
            _report.AppendLine(string.Format(CultureInfo.CurrentCulture, "Termbase: {0}", termbaseName));
            _report.AppendLine(string.Format(CultureInfo.CurrentCulture, "Entries: {0}", entryCount));
            _report.AppendLine(string.Format(CultureInfo.CurrentCulture, "Started: {0}", DateTime.Now));
            if (needsEncryption) {
                _report.AppendLine(readOnly ? "Encrypted, read-only" : "Encrypted");
            }
        }

        /// <summary>
        /// The entries the engine names in its list of entries it could not encrypt (XML, or plain text).
        /// </summary>
        public void AddEntriesErrors(string entriesWithTroubles) {
            if (string.IsNullOrWhiteSpace(entriesWithTroubles)) {
                return;
            }
            string text = entriesWithTroubles;
            try {
                var document = new XmlDocument();
                document.LoadXml(entriesWithTroubles);
                text = document.DocumentElement.InnerText;
            } catch (XmlException) {
            }
            if (!string.IsNullOrWhiteSpace(text)) {
                _entryErrorCount++;
                _report.AppendLine(string.Format(CultureInfo.CurrentCulture, "Entries not encrypted: {0}", text.Trim()));
            }
        }

        public void AddExpiresOn(DateTime expirationDate) {
            _report.AppendLine(string.Format(CultureInfo.CurrentCulture, "Expires on: {0:d}", expirationDate));
        }

        public void AddError(string message) {
            _report.AppendLine(string.Format(CultureInfo.CurrentCulture, "Error: {0}", message));
        }

        public void EndTermbaseReport() {
            if (_entryErrorCount > 0) {
                _report.AppendLine(string.Format(CultureInfo.CurrentCulture, "Batches with entries not encrypted: {0}", _entryErrorCount));
            }
            _report.AppendLine(string.Format(CultureInfo.CurrentCulture, "Finished: {0}", DateTime.Now));
        }
    }
}
