/*
 * Runs a termbase reorganization on a BackgroundWorker and can then encrypt the termbase in
 * chunks. Progress from 1 to 50 covers the reorganization and progress from 51 to 100 covers
 * encryption. A text report is built along the way and stored back into the WizardData. An
 * exception from the termbase steps is added to the report, and the report is still ended, stored
 * and followed by a final progress of 100.
 */
using Garletor.MultiTerm.Client.Connectors;
using System;
using System.ComponentModel;
namespace Garletor.MultiTerm.Client.UI.WPF.Reorganization {
    /// <summary>
    /// Performs a termbase reorganization.
    /// </summary>
    internal class TermbaseReorganizer {
        /// <summary>
        /// This is the progress value after Reorganize. The encryption loop maps its work onto the
        /// remaining 50 points.
        /// </summary>
        internal const int PROGRESS_REORG_DONE = 50;
        internal const int PROGRESS_DONE = 100;
        internal const int ENCRYPT_COUNT = 150; // number of concepts encrypted in each iteration
        public static void DoReorganization(BackgroundWorker worker, WizardData wizardData) {
            var reportGenerator = new ReportGenerator();
            // The API name is used in the report if the lookup throws before Name returns.
            string termbaseName = wizardData.TermbaseApiName;
            try {
                var termbase = wizardData.TerminologyConnector.Termbase;
                int entryCount = termbase.GetEntryCount(wizardData.TermbaseApiName);
                termbaseName = termbase.Name(wizardData.TermbaseApiName);
                worker.ReportProgress(1); // make initial report
                reportGenerator.StartTermbaseReport(termbaseName, wizardData.NeedsEncryption, wizardData.ReadOnly, entryCount);
                termbase.Reorganize(wizardData.TermbaseApiName);
                worker.ReportProgress(PROGRESS_REORG_DONE);
                // Empty termbases skip encryption, which also keeps entryCount from being zero in
                // the progress division below.
                if (entryCount > 0 && wizardData.NeedsEncryption) {
                    int cryptedEntryCount = 0;
                    termbase.PrepareEncryption(wizardData.TermbaseApiName);
                    worker.ReportProgress(PROGRESS_REORG_DONE + 1);
                    // encrypt in chunks
                    string entriesWithTroubles;
                    int entriesEncrypted;
                    int nextPos;
                    bool cancelled = false;
                    // Each EncryptConcepts call starts at pos and returns the next position, and
                    // -1 ends the loop. Example with 300 entries: the first two passes report 50
                    // and 75, because 50*150/300 adds 25.
                    for (int verifiedEntryCount = 0, pos = 0; pos != -1;) {
                        // Cancellation is checked before each chunk. On cancel, CancelEncryption
                        // is called and the validation below is skipped.
                        if (worker.CancellationPending) {
                            termbase.CancelEncryption(wizardData.TermbaseApiName);
                            cancelled = true;
                            break;
                        }
                        worker.ReportProgress(PROGRESS_REORG_DONE + PROGRESS_REORG_DONE * verifiedEntryCount / entryCount);
                        entriesWithTroubles = termbase.EncryptConcepts(wizardData.TermbaseApiName, pos, out entriesEncrypted, out nextPos);
                        reportGenerator.AddEntriesErrors(entriesWithTroubles);
                        cryptedEntryCount += entriesEncrypted;
                        // Progress advances by the fixed chunk size, not by entriesEncrypted,
                        // which feeds cryptedEntryCount instead.
                        verifiedEntryCount += ENCRYPT_COUNT;
                        pos = nextPos;
                    }
                    if (!cancelled) {
                        // Validation runs only if some entry was encrypted; otherwise the prepared
                        // encryption is cancelled. An expiring termbase passes its date as seconds
                        // since 1970, and a non-expiring one passes 0.
                        if (cryptedEntryCount != 0) {
                            if (wizardData.Expiring) {
                                reportGenerator.AddExpiresOn(wizardData.ExpirationDate);
                            }
                            termbase.ValidateEncryption(wizardData.TermbaseApiName, wizardData.ReadOnly,
                                wizardData.Expiring ? WizardData.DateTimeToTime_t(wizardData.ExpirationDate) : 0);
                        } else {
                            termbase.CancelEncryption(wizardData.TermbaseApiName);
                        }
                    }
                }
            } catch (Exception e) {
                // Only the message is kept. Any remaining steps, including validation, are
                // skipped, but the report is still ended below.
                reportGenerator.AddError(e.Message);
            }
            reportGenerator.EndTermbaseReport();
            wizardData.Report = reportGenerator.Report;
            worker.ReportProgress(PROGRESS_DONE);
        }
    }
}
