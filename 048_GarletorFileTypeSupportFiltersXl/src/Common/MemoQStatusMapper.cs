/*
 * Translates memoQ status strings into confirmation levels and back in two steps. A fixed table
 * maps each string to a MemoQStatus, and the opening or saving mapping of the settings links that
 * status to a confirmation level. Reading accepts more strings than writing emits, because several
 * strings share one status, while writing emits one fixed string for each status.
 */
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Common
{
    /// <summary>
    /// Maps the status values memoQ writes (mq:status) to confirmation levels and back, through the
    /// status mapping of the settings.
    /// </summary>
    internal class MemoQStatusMapper
    {
        /// <summary>
        /// Several strings fold into one status: "MachineTranslated" reads as PreTranslated and
        /// "Reviewer2Confirmed" as Proofread. Keys compare case-sensitively with the default
        /// comparer.
        /// </summary>
        private static readonly Dictionary<string, MemoQStatus> StatusesByValue = new Dictionary<string, MemoQStatus>
        {
            { "NotStarted", MemoQStatus.NotStarted },
            { "PreTranslated", MemoQStatus.PreTranslated },
            { "MachineTranslated", MemoQStatus.PreTranslated },
            { "AssembledFromFragments", MemoQStatus.AssembledFromFragments },
            { "PartiallyEdited", MemoQStatus.Edited },
            { "Edited", MemoQStatus.Edited },
            { "Translated", MemoQStatus.Translated },
            { "ManuallyConfirmed", MemoQStatus.Confirmed },
            { "Confirmed", MemoQStatus.Confirmed },
            { "Reviewer1Confirmed", MemoQStatus.Reviewer1Confirmed },
            { "Proofread", MemoQStatus.Proofread },
            { "Reviewer2Confirmed", MemoQStatus.Proofread },
            { "Rejected", MemoQStatus.Rejected }
        };

        /// <summary>
        /// A round trip can therefore change the string: "Edited" read in is written back as
        /// "PartiallyEdited", and "Confirmed" as "ManuallyConfirmed".
        /// </summary>
        private static readonly Dictionary<MemoQStatus, string> ValuesByStatus = new Dictionary<MemoQStatus, string>
        {
            { MemoQStatus.NotStarted, "NotStarted" },
            { MemoQStatus.PreTranslated, "PreTranslated" },
            { MemoQStatus.AssembledFromFragments, "AssembledFromFragments" },
            { MemoQStatus.Edited, "PartiallyEdited" },
            { MemoQStatus.Translated, "Translated" },
            { MemoQStatus.Confirmed, "ManuallyConfirmed" },
            { MemoQStatus.Reviewer1Confirmed, "Reviewer1Confirmed" },
            { MemoQStatus.Proofread, "Proofread" },
            { MemoQStatus.Rejected, "Rejected" }
        };

        private readonly MemoQSegmentStatusSettings _settings;

        public MemoQStatusMapper(MemoQSegmentStatusSettings settings)
        {
            // When no settings are given, the mappings of new default settings are used.
            _settings = settings ?? new MemoQSegmentStatusSettings();
        }

        /// <summary>
        /// A missing or unknown status is taken as not started.
        /// </summary>
        public ConfirmationLevel GetMappedConfirmationLevel(string memoQStatus)
        {
            // The null check is needed because Dictionary.TryGetValue throws on a null key.
            var status = memoQStatus != null && StatusesByValue.TryGetValue(memoQStatus, out var known) ? known : MemoQStatus.NotStarted;
            // A status that the opening mapping lacks yields Unspecified.
            return _settings.OpeningStatusMapping.TryGetValue(status, out var confirmationLevel) ? confirmationLevel : ConfirmationLevel.Unspecified;
        }

        public string GetMappedMemoQStatus(ConfirmationLevel confirmationLevel)
        {
            // A level that the saving mapping lacks is written as "NotStarted".
            var status = _settings.SavingStatusMapping.TryGetValue(confirmationLevel, out var mapped) ? mapped : MemoQStatus.NotStarted;
            return ValuesByStatus[status];
        }
    }
}
