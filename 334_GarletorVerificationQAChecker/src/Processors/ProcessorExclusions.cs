/*
 * Counts each pair's source in a repetitions dictionary keyed by the inconsistency settings, then
 * tests the pair against the exclusion settings and stores the answer in its IsExcluded flag. The
 * count comes first so the repetition test can use it, which also means every pair is counted,
 * excluded or not. A pair that is not excluded can then get one report covering its whole target.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Verification.QAChecker.Filters;
using Garletor.Verification.QAChecker.MessagesUI;
using Garletor.Verification.QAChecker.Settings;

namespace Garletor.Verification.QAChecker.Processors
{
    /// <summary>
    /// Decides which segments the checks leave out (locked, confirmed, matched, new, repeated or identical ones, those
    /// of excluded contexts, those holding an exclusion string) and counts the repetitions of each source in the file.
    /// An excluded segment ends the pass for its pair; with "report all non-excluded" on, every other segment is
    /// reported.
    /// </summary>
    internal class ProcessorExclusions : IQAProcessor
    {
        /// <summary>
        /// Origin types are compared verbatim: the first tells a perfect match apart from a 100%
        /// exact match, and the second marks a translation typed in.
        /// </summary>
        private const string PerfectMatchOriginType = "document-match";
        private const string InteractiveOriginType = "interactive";

        private const string ReportAllNonExcludedKey = "ReportAllNonExcluded";

        private readonly Dictionary<string, QARepetition> _repetitions;
        private readonly ExclusionsSettings _exclusionsSettings;
        private readonly SegmentVerificationSettings _segmentVerificationSettings;
        private readonly InconsistenciesSettings _inconsistenciesSettings;

        public ProcessorExclusions(Dictionary<string, QARepetition> repetitions, ExclusionsSettings exclusionsSettings,
            SegmentVerificationSettings segmentVerificationSettings, InconsistenciesSettings inconsistenciesSettings)
        {
            _repetitions = repetitions;
            _exclusionsSettings = exclusionsSettings;
            _segmentVerificationSettings = segmentVerificationSettings;
            _inconsistenciesSettings = inconsistenciesSettings;
        }

        public bool Process(QASegmentPair currentPair)
        {
            // Counted before the exclusion test so that excluded segments still count as earlier
            // occurrences of their source.
            var isRepetition = CountRepetition(currentPair);
            currentPair.IsExcluded = IsExcluded(currentPair, isRepetition);
            if (currentPair.IsExcluded)
            {
                return false;
            }
            if (_exclusionsSettings.ReportAllNonExcluded)
            {
                // The report spans the whole target, from offset 0 over its plain-text length.
                currentPair.ReportTarget(this, _exclusionsSettings.ReportAllNonExcludedSeverity, StringResources.Message_ReportAllNonExcluded,
                    ReportAllNonExcludedKey, StringResources.Message_ReportAllNonExcluded_Description, 0, currentPair.TargetText.PlainText.Length);
            }
            return true;
        }

        public string GetMessageType(string messageKey)
        {
            // Only the report-all key has a shared message type; any other key gets the class's
            // full name and the key joined by a comma.
            return messageKey == ReportAllNonExcludedKey ? QAMessageTypes.ReportAllNonExcluded : GetType().FullName + "," + messageKey;
        }

        /// <summary>
        /// Counts the pair's source among the file's sources (compared as the inconsistency check compares them) and
        /// tells whether an earlier segment had it.
        /// </summary>
        private bool CountRepetition(QASegmentPair currentPair)
        {
            // Tags and case follow the inconsistency settings, the same key
            // ProcessorInconsistencies builds, so "Save" and "save" count as one source when case
            // is ignored.
            var key = QARepetition.GetKey(currentPair.SourceText, _inconsistenciesSettings.InconsistenciesIgnoreTags, _inconsistenciesSettings.InconsistenciesIgnoreCase);
            if (!_repetitions.TryGetValue(key, out var repetition))
            {
                repetition = new QARepetition(key);
                _repetitions.Add(key, repetition);
            }
            repetition.Occurrences++;
            // The first occurrence sets Occurrences to 1 and is never a repetition; the second and
            // later ones return true.
            return repetition.Occurrences > 1;
        }

        private bool IsExcluded(QASegmentPair currentPair, bool isRepetition)
        {
            var settings = _exclusionsSettings;
            var origin = currentPair.TranslationOrigin;
            var matchPercent = origin?.MatchPercent ?? 0;
            var isPerfectMatch = origin != null && origin.OriginType == PerfectMatchOriginType;
            // With ExcludeFuzzyMatchValue 75, matches of 75 to 99 percent are excluded while 100
            // goes to the exact-match test; a segment without origin has match 0 and counts as a
            // new translation only once its target is non-empty. The identical test compares text
            // with tags, case included.
            if (settings.ExcludeLocked && currentPair.IsLocked
                || settings.ExcludeConfirmed && currentPair.IsConfirmed
                || settings.ExcludePerfectMatchSegments && isPerfectMatch
                || settings.ExcludeExactMatches && !isPerfectMatch && matchPercent == 100
                || settings.ExcludeFuzzyMatches && matchPercent >= settings.ExcludeFuzzyMatchValue && matchPercent < 100
                || settings.ExcludeNewTrans && (origin == null || origin.OriginType == InteractiveOriginType || string.IsNullOrEmpty(origin.OriginType)) && !currentPair.TargetText.IsEmpty
                || settings.ExcludeRepetition && isRepetition
                || settings.ExcludeIdentical && !currentPair.TargetText.IsEmpty && currentPair.SourceText.TextWithTags == currentPair.TargetText.TextWithTags)
            {
                return true;
            }
            // A context is excluded when either its type or its display name is on the list.
            if (settings.ElementContextExclusion && settings.ElementContextExclusionValue != null
                && currentPair.Contexts.Any(context => settings.ElementContextExclusionValue.Contains(context.ContextType)
                    || settings.ElementContextExclusionValue.Contains(context.DisplayName)))
            {
                return true;
            }
            // Restricted exclusion strings exclude nothing here; unrestricted ones exclude a
            // segment whose source plain text holds one of them.
            return !ExclusionStrings.AreRestricted(settings) && ExclusionStrings.Matches(currentPair.SourceText.PlainText, settings);
        }
    }
}
