/*
 * Copies document statistics into a translatable file's analysis and confirmation statistics, and
 * also builds a standalone WordCounts from the same input. Detailed entries are sorted into
 * buckets by their TranslationOrigin or ConfirmationLevel strings. Locked entries are moved or
 * subtracted according to the file's AnalysisTaskSettings, which are read afresh on each call.
 * UpdateStatistics writes to the file's own statistics objects, while ToWordCounts writes nothing
 * back to the file. Both read the same two locked-segment settings to decide where locked counts
 * go.
 */
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis;
using Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model;
using Garletor.ProjectApi.Implementation.Statistics;
using Garletor.ProjectApi.Settings;

namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Service
{
    /// <summary>
    /// Applies project automation statistics updates, based on analysis information returned by the server
    /// </summary>
    public class TranslatableFileStatistics
    {
        /// <summary>
        /// The file whose settings, analysis bands and statistics objects every method reads or
        /// writes.
        /// </summary>
        private readonly ITranslatableFile _translatableFile;

        public TranslatableFileStatistics(ITranslatableFile translatableFile)
        {
            _translatableFile = translatableFile;
        }

        /// <summary>
        /// Update project file analysis and confirmation statistics from the supplied document statistics
        /// </summary>
        /// <param name="documentStatistics">Statistics</param>
        public void UpdateStatistics(TranslateAndAnalyze.Model.DocumentStatistics documentStatistics)
        {
            // A null argument leaves both statistics objects untouched.
            if (documentStatistics == null)
            {
                return;
            }

            // Both steps fill separate objects on the file from the same input.
            UpdataAnalysisStatistics(documentStatistics);
            UpdateConfirmationStatistics(documentStatistics);
        }

        /// <summary>
        /// Convert document statistics to a data structure used by the IDE for some reason
        /// </summary>
        /// <remarks>
        /// This is used to persist the statistics on the job object until the next job execution, when we get an updated set
        /// </remarks>
        /// <param name="documentStatistics">Statistics</param>
        /// <returns>Collated statistics in WordCounts structure</returns>
        public WordCounts ToWordCounts(TranslateAndAnalyze.Model.DocumentStatistics documentStatistics)
        {
            // Settings are looked up on every call, so a change to the file's analysis settings
            // takes effect on the next conversion.
            var analysisTaskSettings = _translatableFile.Settings.GetSettingsGroup<AnalysisTaskSettings>();
            // countLockedContent is the inverse of ExcludeLockedSegments; together with
            // reportLockedSegmentsSeparately it selects one of the three outcomes below.
            var countLockedContent = !analysisTaskSettings.ExcludeLockedSegments.Value;
            var reportLockedSegmentsSeparately = analysisTaskSettings.ReportLockedSegmentsSeparately.Value;

            // The buckets are built for the project's analysis bands.
            var wordCounts = new WordCounts(_translatableFile.Project.AnalysisBands);
            wordCounts.Total.Assign(documentStatistics.Total);
            // Origins are matched with ordinal, case-sensitive equality, and locked entries are
            // not filtered out here. When the detailed list is null, the ?. operator passes null
            // to Assign.
            wordCounts.Exact.Assign(documentStatistics.DetailedDocumentStatistics
                ?.Where(d => d.TranslationOrigin == "tmExactMatch"));
            wordCounts.InContextExact.Assign(documentStatistics.DetailedDocumentStatistics
                ?.Where(d => d.TranslationOrigin == "tmContextMatch"));
            wordCounts.New.Assign(documentStatistics.DetailedDocumentStatistics?.Where(d => d.TranslationOrigin == "new"));

            // Only entries whose Locked is true are gathered; a null Locked counts as unlocked.
            var lockedCounts = new Garletor.ProjectApi.Implementation.Statistics.CountData();
            lockedCounts.Assign(documentStatistics.DetailedDocumentStatistics
                ?.Where(d => d.Locked.GetValueOrDefault()));
            // Example: with ExcludeLockedSegments false and ReportLockedSegmentsSeparately true,
            // the locked counts go into the Locked bucket and Total is left alone. With both
            // false, locked content stays only inside Total and its origin buckets.
            if (countLockedContent && reportLockedSegmentsSeparately)
            {
                wordCounts.Locked.Assign(lockedCounts);
            }

            // Example: with ExcludeLockedSegments true, a Total of 100 words and locked entries
            // totalling 30 words leave Total at 70, and the Locked bucket is not filled.
            if (!countLockedContent)
            {
                wordCounts.Total.Decrement(lockedCounts);
            }

            // Internal and cross-file repetitions stay in separate buckets here, unlike the single
            // Repetitions bucket in the file's analysis statistics.
            wordCounts.InternalRepetitions.Assign(documentStatistics.DocumentRepetitions);
            wordCounts.CrossFileRepetitions.Assign(documentStatistics.CrossDocumentRepetitions);

            // Fuzzy matches are picked by origin alone, whatever their lock state or band.
            wordCounts.Fuzzy.Assign(documentStatistics.DetailedDocumentStatistics
                ?.Where(d => d.TranslationOrigin == "tmFuzzyMatch"));

            return wordCounts;
        }

        #region Private methods

        /// <summary>
        /// Fills the file's analysis statistics; unlike ToWordCounts, it also leaves some locked
        /// entries out of Exact and InContextExact.
        /// </summary>
        private void UpdataAnalysisStatistics(TranslateAndAnalyze.Model.DocumentStatistics documentStatistics)
        {
            var analysisTaskSettings = _translatableFile.Settings.GetSettingsGroup<AnalysisTaskSettings>();
            var countLockedContent = !analysisTaskSettings.ExcludeLockedSegments.Value;
            var reportLockedSegmentsSeparately = analysisTaskSettings.ReportLockedSegmentsSeparately.Value;

            // && binds tighter than ||, so this reads Locked == false || (countLockedContent &&
            // !reportLockedSegmentsSeparately). A lifted null == false is false, so an entry with
            // a null Locked passes only through the second clause. Example: with both settings
            // false every entry passes; with either setting true only entries whose Locked is
            // explicitly false pass.
            bool IncludeInTotal(DetailedDocumentStatistics detailedDocument)
            {
                return detailedDocument.Locked == false || countLockedContent && !reportLockedSegmentsSeparately;
            }

            var analysisStatistics = _translatableFile.AnalysisStatistics;
            // Reset runs before the Locked and Repetitions Increment calls below, which add to
            // whatever their buckets hold at that point.
            analysisStatistics.Reset();
            analysisStatistics.Total.Assign(documentStatistics.Total);
            analysisStatistics.Exact.Assign(documentStatistics.DetailedDocumentStatistics
                ?.Where(d => d.TranslationOrigin == "tmExactMatch" && IncludeInTotal(d)));
            analysisStatistics.InContextExact.Assign(documentStatistics.DetailedDocumentStatistics
                ?.Where(d => d.TranslationOrigin == "tmContextMatch" && IncludeInTotal(d)));
            // New entries skip the IncludeInTotal filter, so locked new entries still count here.
            analysisStatistics.New.Assign(documentStatistics.DetailedDocumentStatistics?.Where(d =>
                d.TranslationOrigin == "new"));

            var lockedCounts = new Garletor.ProjectApi.Implementation.Statistics.CountData();
            lockedCounts.Assign(documentStatistics.DetailedDocumentStatistics
                ?.Where(d => d.Locked.GetValueOrDefault()));
            if (countLockedContent && reportLockedSegmentsSeparately)
            {
                // This uses Increment where ToWordCounts uses Assign, so the locked counts add to
                // what the Locked bucket holds after Reset.
                analysisStatistics.Locked.Increment(lockedCounts);
            }

            if (!countLockedContent)
            {
                // This runs after Total.Assign, so the locked counts come off the totals taken
                // from the input.
                analysisStatistics.Total.Decrement(lockedCounts);
            }

            analysisStatistics.Fuzzy.Assign(documentStatistics.DetailedDocumentStatistics?.Where(d =>
                d.TranslationOrigin == "tmFuzzyMatch"));

            // Both repetition kinds are summed into one bucket: for example, 12 internal plus 5
            // cross-document repeated words give 17.
            analysisStatistics.Repetitions.Assign(documentStatistics.DocumentRepetitions);
            analysisStatistics.Repetitions.Increment(documentStatistics.CrossDocumentRepetitions);
            // UpdateAll is called once, after every bucket has been written.
            analysisStatistics.UpdateAll();
        }

        private void UpdateConfirmationStatistics(TranslateAndAnalyze.Model.DocumentStatistics documentStatistics)
        {
            var confirmationStatistics = _translatableFile.ConfirmationStatistics;

            // Compares case-insensitively against the member's name, so both "notTranslated" and
            // "NotTranslated" reach Unspecified through the second clause. A null levelValue
            // throws NullReferenceException, because Equals is called on it.
            bool LevelMatches(string levelValue, ConfirmationLevel level)
            {
                return levelValue.Equals(level.ToString(), System.StringComparison.InvariantCultureIgnoreCase)
                       || level == ConfirmationLevel.Unspecified && levelValue.Equals("NotTranslated", System.StringComparison.InvariantCultureIgnoreCase);
            }
            
            // Every enum member gets its bucket assigned even when no entry matches; an entry
            // whose string matches no member is counted nowhere.
            foreach (ConfirmationLevel level in System.Enum.GetValues(typeof(ConfirmationLevel)))
            {
                var counts = confirmationStatistics[level];
                var detailed = documentStatistics.DetailedDocumentStatistics?.Where(d => LevelMatches(d.ConfirmationLevel, level));
                counts.Assign(detailed);
            }

            // These increments come after the loop, so repeated segments are added to Unspecified
            // on top of the entries its Assign matched by name.
            confirmationStatistics[ConfirmationLevel.Unspecified]
                .Increment(documentStatistics.CrossDocumentRepetitions);
            confirmationStatistics[ConfirmationLevel.Unspecified]
                .Increment(documentStatistics.DocumentRepetitions);
            // Update runs last, once all levels and repetitions are in place.
            confirmationStatistics.Update();
        }
        #endregion

    }
}
