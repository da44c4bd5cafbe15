/*
 * Runs the segment-wide checks in a fixed order: the empty-target test first, then the identical,
 * length and forbidden-character checks, which run only when the target has text. The exclusion
 * strings are matched once against the plain source. That single result can spare the pair from
 * the untranslated or the identical finding, each according to its own exclusion flag. Process
 * returns false for an empty target, whether or not it reported, and true otherwise.
 */
using System;
using System.Text.RegularExpressions;
using Garletor.Verification.QAChecker.Filters;
using Garletor.Verification.QAChecker.MessagesUI;
using Garletor.Verification.QAChecker.Settings;

namespace Garletor.Verification.QAChecker.Processors
{
    /// <summary>
    /// The checks of a segment as a whole: an untranslated target (which ends the pass for the pair), a target identical
    /// to its source, a target shorter or longer than its source by more than the given percentage (in words or
    /// characters, for sources of at least the given number of words), and forbidden characters in the target.
    /// </summary>
    internal class ProcessorSegment : IQAProcessor
    {
        private const string UntranslatedKey = "Untranslated";
        private const string IdenticalKey = "Identical";
        private const string ShorterKey = "Shorter";
        private const string LongerKey = "Longer";
        private const string ForbiddenCharKey = "ForbiddenChar";

        /// <summary>
        /// Counts words as runs of letters, digits or underscores and is compiled once for all
        /// instances; "it's 2x" has 3 words: "it", "s" and "2x".
        /// </summary>
        private static readonly Regex Word = new Regex(@"\w+", RegexOptions.Compiled);

        private readonly SegmentVerificationSettings _settings;
        private readonly ExclusionsSettings _exclusionsSettings;

        public ProcessorSegment(SegmentVerificationSettings segmentVerificationSettings, ExclusionsSettings exclusionsSettings)
        {
            _settings = segmentVerificationSettings;
            _exclusionsSettings = exclusionsSettings;
        }

        public bool Process(QASegmentPair currentPair)
        {
            var source = currentPair.SourceText;
            var target = currentPair.TargetText;
            // Exclusion strings count only when they are restricted and match the plain source;
            // each finding below then checks its own exclusion flag against this result.
            var sparedByExclusionString = ExclusionStrings.AreRestricted(_exclusionsSettings) && ExclusionStrings.Matches(source.PlainText, _exclusionsSettings);
            // An empty target returns false whether or not the untranslated finding is reported,
            // and an empty source with an empty target reports nothing.
            if (target.IsEmpty)
            {
                if (_settings.CheckUntranslatedSegments && !source.IsEmpty && !(sparedByExclusionString && _exclusionsSettings.ExclusionStringUntranslated))
                {
                    // The finding has length 0 at index 0, since the target has no text to mark.
                    currentPair.ReportTarget(this, _settings.CheckUntranslatedSeverity, StringResources.Message_Untranslated, UntranslatedKey,
                        StringResources.Message_Untranslated_Description, 0, 0);
                }
                return false;
            }
            // The comparison is ordinal, optionally ignoring case, on plain or tagged text as the
            // ignore-tags setting chooses; with ignore case, "OK" and "ok" are identical.
            if (_settings.CheckIdenticalSegments && !(sparedByExclusionString && _exclusionsSettings.ExclusionStringIdentical)
                && string.Equals(IdenticalText(source), IdenticalText(target), _settings.IdenticalSegmentsIgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
            {
                currentPair.ReportTarget(this, _settings.CheckIdenticalSegmentsSeverity, StringResources.Message_IdenticalSegment, IdenticalKey,
                    StringResources.Message_IdenticalSegment_Description, 0, target.PlainText.Length);
            }
            CheckLength(currentPair);
            CheckForbiddenCharacters(currentPair);
            return true;
        }

        public string GetMessageType(string messageKey)
        {
            switch (messageKey)
            {
                case IdenticalKey:
                    return QAMessageTypes.IdenticalSegment;
                case ShorterKey:
                    return QAMessageTypes.SegmentShorter;
                case LongerKey:
                    return QAMessageTypes.SegmentLonger;
                case ForbiddenCharKey:
                    return QAMessageTypes.ForbiddenChar;
                default:
                    return GetType().FullName + "," + messageKey;
            }
        }

        private string IdenticalText(SegmentText text)
        {
            return _settings.IdenticalSegmentsIgnoreTags ? text.PlainText : text.TextWithTags;
        }

        /// <summary>
        /// Checks only sources that reach the minimal word count, which is measured in words even
        /// when the difference unit is characters. The difference is the percent change from the
        /// source. For example, 10 source words and 6 target words give -40, which is reported as
        /// shorter only when ShorterByValue is below 40.
        /// </summary>
        private void CheckLength(QASegmentPair currentPair)
        {
            if (!_settings.CheckTargetShorter && !_settings.CheckTargetLonger)
            {
                return;
            }
            var sourceText = currentPair.SourceText.PlainText;
            var targetText = currentPair.TargetText.PlainText;
            if (Word.Matches(sourceText).Count < _settings.MinimalWordCountValue)
            {
                return;
            }
            var sourceLength = _settings.DiffUnitWord ? Word.Matches(sourceText).Count : sourceText.Length;
            var targetLength = _settings.DiffUnitWord ? Word.Matches(targetText).Count : targetText.Length;
            // Guards the division: a source with no words, or an empty one in character mode, can
            // get here when the minimal word count is zero or less.
            if (sourceLength == 0)
            {
                return;
            }
            var difference = (targetLength - sourceLength) * 100.0 / sourceLength;
            if (_settings.CheckTargetShorter && -difference > _settings.ShorterByValue)
            {
                currentPair.ReportTarget(this, _settings.CheckTargetShorterSeverity,
                    string.Format(StringResources.Message_SegmentShorter, _settings.ShorterByValue), ShorterKey,
                    StringResources.Message_SegmentShorter_Description, 0, targetText.Length);
            }
            if (_settings.CheckTargetLonger && difference > _settings.LongerByValue)
            {
                currentPair.ReportTarget(this, _settings.CheckTargetLongerSeverity,
                    string.Format(StringResources.Message_SegmentLonger, _settings.LongerByValue), LongerKey,
                    StringResources.Message_SegmentLonger_Description, 0, targetText.Length);
            }
        }

        /// <summary>
        /// Each target character found in the forbidden set is reported separately at its own
        /// position, so "a##" with '#' forbidden gives two findings, at 1 and 2.
        /// </summary>
        private void CheckForbiddenCharacters(QASegmentPair currentPair)
        {
            if (!_settings.CheckForbiddenChar || string.IsNullOrEmpty(_settings.ForbiddenCharsValue))
            {
                return;
            }
            var targetText = currentPair.TargetText.PlainText;
            for (var i = 0; i < targetText.Length; i++)
            {
                if (_settings.ForbiddenCharsValue.IndexOf(targetText[i]) >= 0)
                {
                    currentPair.ReportTarget(this, _settings.ForbiddenCharsSeverity,
                        string.Format(StringResources.Message_ForbiddenChar, targetText[i]), ForbiddenCharKey,
                        StringResources.Message_ForbiddenChar_Description, i, 1);
                }
            }
        }
    }
}
