/*
 * Holds the state shared by the wizard pages and the reorganizer: the user's options, the
 * connector and termbase to work on, and the produced report text. Dates convert to and from whole
 * seconds since 1970.
 */
using Garletor.MultiTerm.Client.Connectors;
using System;
using System.Globalization;
namespace Garletor.MultiTerm.Client.UI.WPF.Reorganization {
    public class WizardData {
        public WizardData() {
            NeedsEncryption = false; // default value
            ReadOnly = false; // default value
            Expiring = false; // default value
            // Defaults to tomorrow, the earliest date Time_tToDateTime returns.
            ExpirationDate = DateTime.Today + TimeSpan.FromDays(1); // default value
            Report = DetailedReport = string.Empty;
        }
        public bool NeedsEncryption { get; set; }
        public bool ReadOnly { get; set; }
        public bool Expiring { get; set; }
        public DateTime ExpirationDate { get; set; }
        public int ExpirationDateIntVal {
            get => DateTimeToTime_t(ExpirationDate);
            set => ExpirationDate = Time_tToDateTime(value);
        }
        public ITerminologyConnector TerminologyConnector { get; set; }
        public string TermbaseApiName { get; set; }
        [Obsolete]
        public bool SkipConfigPage { get { return true; } set { } }
        public string Report { get; set; }
        public string DetailedReport { get; set; }
        public CultureInfo Culture { get; set; }
        internal static int DateTimeToTime_t(DateTime date) {
            var start = new DateTime(1970, 1, 1);
            // Counts whole seconds since the epoch above, so one day later gives 86400.
            // Convert.ToUInt32 rounds the value and throws OverflowException for earlier dates.
            return (int)Convert.ToUInt32((date - start).TotalSeconds);
        }
        internal static DateTime Time_tToDateTime(int timeIntVal) {
            // Results earlier than tomorrow, and values whose conversion throws, are clamped to
            // tomorrow. As a result, setting ExpirationDateIntVal never yields a past date.
            var dtMax = DateTime.Today + TimeSpan.FromDays(1);
            try {
                var dt = new DateTime(1970, 1, 1) + TimeSpan.FromSeconds(timeIntVal);
                if (dt >= dtMax) {
                    return dt;
                }
            } catch {
            }
            return dtMax;
        }
    }
}
