/*
 * Runs up to three per-segment checks on each pair, chosen by the inconsistency settings, and,
 * when the inconsistency check is on, files each pair under its source key in the repetitions
 * dictionary. Nothing about inconsistent translations is reported while segments are processed;
 * ReportInconsistencies must be called after the last pair, once every group is complete. Process
 * always returns true, so these checks never stop the pass for a pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Garletor.Verification.QAChecker.Filters;
using Garletor.Verification.QAChecker.MessagesUI;
using Garletor.Verification.QAChecker.Settings;

namespace Garletor.Verification.QAChecker.Processors
{
    /// <summary>
    /// A word repeated in a target ("the the"), a translation taken from a match and not edited, and, once the whole
    /// file has been read (<see cref="ReportInconsistencies"/>), segments with the same source translated in different
    /// ways.
    /// </summary>
    internal class ProcessorInconsistencies : IQAProcessor
    {
        private const string InconsistentTranslationKey = "InconsistentTranslation";
        private const string RepeatedWordKey = "RepeatedWord";
        private const string UneditedKey = "Unedited";
        private const string InteractiveOriginType = "interactive";
        private const string SourceOriginType = "source";

        /// <summary>
        /// A word is any run of letters, digits or underscores, so punctuation and spaces separate
        /// words.
        /// </summary>
        private static readonly Regex Word = new Regex(@"\w+", RegexOptions.Compiled);

        private readonly Dictionary<string, QARepetition> _repetitions;
        private readonly InconsistenciesSettings _settings;

        public ProcessorInconsistencies(Dictionary<string, QARepetition> repetitions, InconsistenciesSettings inconsistenciesSettings)
        {
            _repetitions = repetitions;
            _settings = inconsistenciesSettings;
        }

        public bool Process(QASegmentPair currentPair)
        {
            if (_settings.CheckRepeatedWords)
            {
                CheckRepeatedWords(currentPair);
            }
            if (_settings.UneditedSegments)
            {
                CheckUnedited(currentPair);
            }
            if (_settings.CheckInconsistencies)
            {
                // Same key as ProcessorExclusions builds, from the same ignore-tags and
                // ignore-case settings; this class fills SegmentPairs, not Occurrences.
                var key = QARepetition.GetKey(currentPair.SourceText, _settings.InconsistenciesIgnoreTags, _settings.InconsistenciesIgnoreCase);
                if (!_repetitions.TryGetValue(key, out var repetition))
                {
                    repetition = new QARepetition(key);
                    _repetitions.Add(key, repetition);
                }
                repetition.SegmentPairs.Add(currentPair);
            }
            return true;
        }

        public string GetMessageType(string messageKey)
        {
            // The three known keys map to shared message types; any other key gets the class's
            // full name and the key joined by a comma.
            switch (messageKey)
            {
                case InconsistentTranslationKey:
                    return QAMessageTypes.InconsistentTranslation;
                case RepeatedWordKey:
                    return QAMessageTypes.DuplicatedWord;
                case UneditedKey:
                    return QAMessageTypes.UneditedMatch;
                default:
                    return GetType().FullName + "," + messageKey;
            }
        }

        /// <summary>
        /// Reports each segment whose translation differs from that of the first segment with the same source.
        /// </summary>
        public void ReportInconsistencies()
        {
            if (!_settings.CheckInconsistencies)
            {
                return;
            }
            // Groups with one pair have nothing to compare. The first pair's translation is the
            // yardstick: with translations A, B, A only the B pair is reported, with A, B, B both
            // B pairs are, and the first pair never is.
            foreach (var repetition in _repetitions.Values.Where(repetition => repetition.SegmentPairs.Count > 1))
            {
                var first = repetition.SegmentPairs[0];
                var firstTranslation = TranslationKey(first);
                foreach (var segmentPair in repetition.SegmentPairs.Skip(1))
                {
                    if (TranslationKey(segmentPair) != firstTranslation)
                    {
                        // The message quotes the first pair's target and marks the whole target of
                        // the differing pair.
                        segmentPair.ReportTarget(this, _settings.CheckInconsistenciesSeverity,
                            string.Format(StringResources.Message_InconsistentTranslation, first.TargetText.PlainText), InconsistentTranslationKey,
                            StringResources.Message_InconsistentTranslation_Description, 0, segmentPair.TargetText.PlainText.Length);
                    }
                }
            }
        }

        private string TranslationKey(QASegmentPair segmentPair)
        {
            // Targets are compared under the same tag and case rules as sources, so with case
            // ignored "Yes" and "yes" count as one translation.
            return QARepetition.GetKey(segmentPair.TargetText, _settings.InconsistenciesIgnoreTags, _settings.InconsistenciesIgnoreCase);
        }

        /// <summary>
        /// Reports a word that follows the same word with only spaces between them.
        /// </summary>
        private void CheckRepeatedWords(QASegmentPair currentPair)
        {
            var text = currentPair.TargetText.PlainText;
            Match previous = null;
            // Each word is compared only with the word just before it, so "a a a" yields two
            // reports.
            foreach (Match word in Word.Matches(text))
            {
                if (previous != null && IsRepetition(text, previous, word))
                {
                    // The mark is the second word; the suggested change pairs the span from the
                    // first word to the end of the second, such as "the the", with the first word
                    // alone.
                    currentPair.ReportTarget(this, _settings.CheckRepeatedWordSeverity,
                        string.Format(StringResources.Message_RepeatedWord, word.Value), RepeatedWordKey,
                        StringResources.Message_RepeatedWord_Description, word.Index, word.Length,
                        new KeyValuePair<string, string>(text.Substring(previous.Index, word.Index + word.Length - previous.Index), previous.Value));
                }
                previous = word;
            }
        }

        private bool IsRepetition(string text, Match previous, Match word)
        {
            var between = text.Substring(previous.Index + previous.Length, word.Index - previous.Index - previous.Length);
            // Only whitespace may lie between the two words, so "the, the" and "the-the" are not
            // reported.
            if (between.Length == 0 || between.Any(c => !char.IsWhiteSpace(c)))
            {
                return false;
            }
            // With numbers ignored, "10 10" is skipped because the second word is all digits.
            if (_settings.RepeatedWordsIgnoreNumbers && word.Value.All(char.IsDigit))
            {
                return false;
            }
            // When case is ignored, the current culture compares, so "The the" is reported;
            // otherwise the words must be equal ordinally.
            return string.Equals(previous.Value, word.Value, _settings.RepeatedWordsIgnoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.Ordinal);
        }

        /// <summary>
        /// Reports a target that still is what a match put there (its origin is no interactive edit): confirmed ones
        /// below the given match value, unconfirmed ones when asked, fuzzy matches only when asked.
        /// </summary>
        private void CheckUnedited(QASegmentPair currentPair)
        {
            var origin = currentPair.TranslationOrigin;
            // Targets typed in, copied from the source, without origin or empty are left out; only
            // text some other origin put there counts.
            if (origin == null || string.IsNullOrEmpty(origin.OriginType) || origin.OriginType == InteractiveOriginType
                || origin.OriginType == SourceOriginType || currentPair.TargetText.IsEmpty)
            {
                return;
            }
            // Fuzzy-only keeps matches of 1 to 99 percent.
            if (_settings.UneditedSegmentsSelectedFuzzyOnly && (origin.MatchPercent == 0 || origin.MatchPercent >= 100))
            {
                return;
            }
            // With UneditedConfirmedLevel 100, a confirmed 95% match is reported and a confirmed
            // 100% match is not; an unconfirmed one is reported whenever UneditedNotConfirmed is
            // on, whatever its match value.
            var report = currentPair.IsConfirmed
                ? _settings.UneditedConfirmed && origin.MatchPercent < _settings.UneditedConfirmedLevel
                : _settings.UneditedNotConfirmed;
            if (report)
            {
                currentPair.ReportTarget(this, _settings.UneditedConfirmedSeverity,
                    string.Format(StringResources.Message_UneditedMatch, origin.MatchPercent), UneditedKey,
                    StringResources.Message_UneditedMatch_Description, 0, currentPair.TargetText.PlainText.Length);
            }
        }
    }
}
