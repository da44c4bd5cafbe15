/*
 * Compares the plain source and target text of a segment pair and reports each punctuation finding
 * on the target through the pair's ReportTarget. The checks run one after another in the fixed
 * order of Process, each gated by its own settings flag, and one pair can yield any number of
 * findings. The constructor reads the target language code once, so the Spanish and French rules
 * depend only on that code and the settings. The shared PunctGroups instance supplies the space
 * characters, punctuation groups and bracket pairs that several checks rely on. Each finding
 * carries a private key that GetMessageType later maps back to a message type.
 */
using System;
using System.Collections;
using System.Linq;
using Garletor.Verification.QAChecker.MessagesUI;
using Garletor.Verification.QAChecker.Settings;

namespace Garletor.Verification.QAChecker.Processors
{
    /// <summary>
    /// The punctuation checks of a target against its source: a different end punctuation, Spanish opening question
    /// and exclamation marks, the space before given punctuation marks (required in French, else not wanted), several
    /// spaces or dots in a row, a space at the end the source lacks, the capital of the first letter or of all letters,
    /// and brackets the source has and the target lacks or the other way round.
    /// </summary>
    internal class ProcessorPunctuation : IQAProcessor
    {
        /// <summary>
        /// Message keys passed with each report; GetMessageType maps each of them to a
        /// QAMessageTypes value, so a key added here needs a matching case there.
        /// </summary>
        private const string PunctuationDifferenceKey = "PunctuationDifference";
        private const string SpanishPunctuationKey = "SpanishPunctuation";
        private const string PunctuationSpaceKey = "PunctuationSpace";
        private const string PunctuationSpaceFrenchKey = "PunctuationSpaceFrench";
        private const string MultipleSpacesKey = "MultipleSpaces";
        private const string MultipleDotsKey = "MultipleDots";
        private const string ExtraEndSpaceKey = "ExtraEndSpace";
        private const string InitialCapsKey = "InitialCaps";
        private const string GlobalCapsKey = "GlobalCaps";
        private const string OpeningBracketMissingKey = "OpeningBracketMissing";
        private const string OpeningBracketExtraKey = "OpeningBracketExtra";
        private const string ClosingBracketMissingKey = "ClosingBracketMissing";
        private const string ClosingBracketExtraKey = "ClosingBracketExtra";

        /// <summary>
        /// Shared by the end punctuation, space, run and bracket checks as the one source of space
        /// characters, punctuation groups and bracket pairs.
        /// </summary>
        private readonly PunctGroups _punctuationGroups = new PunctGroups();
        private readonly PunctuationSettings _settings;
        private readonly bool _isSpanish;
        private readonly bool _isFrench;

        public ProcessorPunctuation(string targetIsoAbbreviation, PunctuationSettings punctuationSettings)
        {
            _settings = punctuationSettings;
            // A null code becomes empty and matches neither language. The test ignores case and
            // accepts the bare code or a regional form: "FR-ca" lowers to "fr-ca" and sets
            // _isFrench, while "fra" sets neither flag.
            var language = (targetIsoAbbreviation ?? string.Empty).ToLowerInvariant();
            _isSpanish = language == "es" || language.StartsWith("es-", StringComparison.Ordinal);
            _isFrench = language == "fr" || language.StartsWith("fr-", StringComparison.Ordinal);
        }

        /// <summary>
        /// Returns true whatever it finds.
        /// </summary>
        public bool Process(QASegmentPair currentPair)
        {
            // Only plain text is checked, so every reported index and length refers to a position
            // in these plain strings.
            var source = currentPair.SourceText.PlainText;
            var target = currentPair.TargetText.PlainText;
            if (_settings.CheckPunctuationDifferences)
            {
                CheckEndPunctuation(currentPair, source, target);
            }
            // The Spanish marks are checked only when both the setting is on and the target
            // language is Spanish.
            if (_settings.CheckSpanishPunctuation && _isSpanish)
            {
                CheckSpanishPunctuation(currentPair, target);
            }
            if (_settings.CheckPunctuationSpace)
            {
                CheckPunctuationSpaces(currentPair, target);
            }
            if (_settings.CheckMultipleSpaces)
            {
                // Runs of two or more of the group's space characters are reported, each run once
                // with its full length.
                ReportRuns(currentPair, target, c => _punctuationGroups.Spaces.Contains(c), 2, _settings.CheckMultipleSpaceSeverity,
                    StringResources.Message_MultipleSpaces, MultipleSpacesKey, StringResources.Message_MultipleSpaces_Description);
            }
            if (_settings.CheckMultipleDots)
            {
                ReportRuns(currentPair, target, c => c == '.', 2, _settings.CheckMultipleDotSeverity,
                    StringResources.Message_MultipleDots, MultipleDotsKey, StringResources.Message_MultipleDots_Description);
            }
            // Trailing whitespace in the target is flagged only when the source does not also end
            // in whitespace, and an empty source counts as not ending in it. For source "" and
            // target "Hi ", the finding is at index 2 with length 1.
            if (_settings.ExtraEndSpace && target.Length > 0 && char.IsWhiteSpace(target[target.Length - 1])
                && (source.Length == 0 || !char.IsWhiteSpace(source[source.Length - 1])))
            {
                currentPair.ReportTarget(this, _settings.CheckExtraEndSpaceSeverity, StringResources.Message_ExtraEndSpace, ExtraEndSpaceKey,
                    StringResources.Message_ExtraEndSpace_Description, target.Length - 1, 1);
            }
            if (_settings.CheckInitialCaps)
            {
                CheckInitialCapital(currentPair, source, target);
            }
            if (_settings.CheckGlobalCaps)
            {
                CheckAllCapitals(currentPair, source, target);
            }
            if (_settings.CheckBrackets)
            {
                CheckBrackets(currentPair, source, target);
            }
            return true;
        }

        /// <summary>
        /// Maps a key back to its message type. An unknown key yields the class's full name, a
        /// comma and the key.
        /// </summary>
        public string GetMessageType(string messageKey)
        {
            switch (messageKey)
            {
                case PunctuationDifferenceKey:
                    return QAMessageTypes.PunctuationDifferences;
                case SpanishPunctuationKey:
                    return QAMessageTypes.SpanishPunctuation;
                case PunctuationSpaceKey:
                    return QAMessageTypes.PunctuationSpace;
                case PunctuationSpaceFrenchKey:
                    return QAMessageTypes.PunctuationSpace_French;
                case MultipleSpacesKey:
                    return QAMessageTypes.MultipleSpaces;
                case MultipleDotsKey:
                    return QAMessageTypes.MultipleDots;
                case ExtraEndSpaceKey:
                    return QAMessageTypes.ExtraEndSpace;
                case InitialCapsKey:
                    return QAMessageTypes.InitialCaps;
                case GlobalCapsKey:
                    return QAMessageTypes.GlobalCaps;
                case OpeningBracketMissingKey:
                    return QAMessageTypes.OpeningBracketMissing;
                case OpeningBracketExtraKey:
                    return QAMessageTypes.OpeningBracketExtra;
                case ClosingBracketMissingKey:
                    return QAMessageTypes.ClosingBracketMissing;
                case ClosingBracketExtraKey:
                    return QAMessageTypes.ClosingBracketExtra;
                default:
                    return GetType().FullName + "," + messageKey;
            }
        }

        /// <summary>
        /// Compares the last character in each text that is neither whitespace nor one of the
        /// group's spaces. It reports when one of them is punctuation and the other is not, or when
        /// both are punctuation from different groups. Two endings that are not punctuation are
        /// never a finding. With source "Done." and target "Fertig!", a finding is placed at the
        /// '!' if '.' and '!' fall in different groups.
        /// </summary>
        private void CheckEndPunctuation(QASegmentPair currentPair, string source, string target)
        {
            var sourceEnd = LastNonSpace(source);
            var targetEnd = LastNonSpace(target);
            // An empty or all-space text gives -1, and then nothing is compared.
            if (sourceEnd < 0 || targetEnd < 0)
            {
                return;
            }
            var sourceChar = source[sourceEnd];
            var targetChar = target[targetEnd];
            var sourceIsPunctuation = _punctuationGroups.IsPunctuationChar(sourceChar);
            var targetIsPunctuation = _punctuationGroups.IsPunctuationChar(targetChar);
            if (sourceIsPunctuation != targetIsPunctuation
                || sourceIsPunctuation && !_punctuationGroups.IsSamePunctuationGroup(sourceChar, targetChar))
            {
                currentPair.ReportTarget(this, _settings.CheckPunctuationDiffSeverity,
                    string.Format(StringResources.Message_PunctuationDifferences, sourceChar, targetChar), PunctuationDifferenceKey,
                    StringResources.Message_PunctuationDifferences_Description, targetEnd, 1);
            }
        }

        /// <summary>
        /// For each of '?' and '!', reports at its first occurrence when the target has that mark
        /// but no matching inverted opening mark anywhere. A single opening mark satisfies every
        /// closing mark of its kind, so "¿A? B?" is no finding.
        /// </summary>
        private void CheckSpanishPunctuation(QASegmentPair currentPair, string target)
        {
            foreach (var (closing, opening) in new[] { ('?', '\u00BF'), ('!', '\u00A1') })
            {
                var closingIndex = target.IndexOf(closing);
                if (closingIndex >= 0 && target.IndexOf(opening) < 0)
                {
                    currentPair.ReportTarget(this, _settings.CheckSpanishPuncSeverity,
                        string.Format(StringResources.Message_SpanishPunctuation, opening), SpanishPunctuationKey,
                        StringResources.Message_SpanishPunctuation_Description, closingIndex, 1);
                }
            }
        }

        /// <summary>
        /// Every character listed in the marks setting is tested against the character just before
        /// it. With the French rule on and a French target, a mark with no space before it is
        /// reported at the mark itself. Otherwise, a space before the mark is reported over the
        /// space and the mark together, from i - 1 with length 2.
        /// </summary>
        private void CheckPunctuationSpaces(QASegmentPair currentPair, string target)
        {
            // A null list of marks acts as empty, so no character matches and nothing is reported.
            var marks = _settings.PunctuationSpaceCharsValue ?? string.Empty;
            // Starting at 1 leaves a mark in the first position untested, since it has no
            // character before it.
            for (var i = 1; i < target.Length; i++)
            {
                if (marks.IndexOf(target[i]) < 0)
                {
                    continue;
                }
                var spaceBefore = _punctuationGroups.Spaces.Contains(target[i - 1]);
                if (_settings.PunctuationSpacesFrench && _isFrench)
                {
                    if (!spaceBefore)
                    {
                        currentPair.ReportTarget(this, _settings.CheckPunctuationSpaceSeverity,
                            string.Format(StringResources.Message_PunctuationSpace_French, target[i]), PunctuationSpaceFrenchKey,
                            StringResources.Message_PunctuationSpace_French_Description, i, 1);
                    }
                }
                else if (spaceBefore)
                {
                    currentPair.ReportTarget(this, _settings.CheckPunctuationSpaceSeverity,
                        string.Format(StringResources.Message_PunctuationSpace, target[i]), PunctuationSpaceKey,
                        StringResources.Message_PunctuationSpace_Description, i - 1, 2);
                }
            }
        }

        /// <summary>
        /// Reports each run of at least the given length of characters the test accepts; with "ignore ellipsis" a run
        /// of exactly three dots is no finding.
        /// </summary>
        private void ReportRuns(QASegmentPair currentPair, string target, Func<char, bool> test, int minimumLength, int severity,
            string message, string messageKey, string description)
        {
            // Scans left to right. Characters the test rejects are skipped one at a time;
            // otherwise the inner loop moves to the end of the run, so each run is measured once
            // and i always moves forward.
            var i = 0;
            while (i < target.Length)
            {
                if (!test(target[i]))
                {
                    i++;
                    continue;
                }
                var start = i;
                while (i < target.Length && test(target[i]))
                {
                    i++;
                }
                var length = i - start;
                // The exception applies only to the dots check and only to runs of exactly three.
                // With minimumLength 2, "a..b" reports start 1 with length 2, "a...b" is spared
                // when Ignore3Dots is set, and "a....b" reports length 4.
                var isEllipsis = messageKey == MultipleDotsKey && _settings.Ignore3Dots && length == 3;
                if (length >= minimumLength && !isEllipsis)
                {
                    currentPair.ReportTarget(this, severity, message, messageKey, description, start, length);
                }
            }
        }

        /// <summary>
        /// Compares whether the first letter of each text is upper case, skipping any leading
        /// digits, punctuation and spaces; a text with no letters means no check. Source "1. Open"
        /// against target "1. öffnen" is reported at index 3 of the target.
        /// </summary>
        private void CheckInitialCapital(QASegmentPair currentPair, string source, string target)
        {
            var sourceLetter = FirstLetter(source);
            var targetLetter = FirstLetter(target);
            if (sourceLetter < 0 || targetLetter < 0)
            {
                return;
            }
            if (char.IsUpper(source[sourceLetter]) != char.IsUpper(target[targetLetter]))
            {
                currentPair.ReportTarget(this, _settings.CheckInitialCapsSeverity, StringResources.Message_InitialCaps, InitialCapsKey,
                    StringResources.Message_InitialCaps_Description, targetLetter, 1);
            }
        }

        /// <summary>
        /// Asks whether every letter is upper case in each text and reports over the whole target
        /// when the two answers differ. A source with fewer than two letters is skipped, so a lone
        /// "A" does not count as all capitals, and a target with no letters is skipped too.
        /// Characters that are not letters are ignored, so "OK 2!" counts as all capitals.
        /// </summary>
        private void CheckAllCapitals(QASegmentPair currentPair, string source, string target)
        {
            var sourceLetters = source.Where(char.IsLetter).ToList();
            var targetLetters = target.Where(char.IsLetter).ToList();
            if (sourceLetters.Count < 2 || targetLetters.Count == 0)
            {
                return;
            }
            var sourceAllCapitals = sourceLetters.All(char.IsUpper);
            var targetAllCapitals = targetLetters.All(char.IsUpper);
            if (sourceAllCapitals != targetAllCapitals)
            {
                currentPair.ReportTarget(this, _settings.CheckGlobalCapsSeverity, StringResources.Message_GlobalCaps, GlobalCapsKey,
                    StringResources.Message_GlobalCaps_Description, 0, target.Length);
            }
        }

        /// <summary>
        /// The opening and closing character of every bracket pair are counted separately, so one
        /// pair can give up to two findings.
        /// </summary>
        private void CheckBrackets(QASegmentPair currentPair, string source, string target)
        {
            foreach (DictionaryEntry bracket in _punctuationGroups.Brackets)
            {
                var opening = (char)bracket.Key;
                var closing = (char)bracket.Value;
                CompareCounts(currentPair, source, target, opening, OpeningBracketMissingKey, OpeningBracketExtraKey,
                    StringResources.Message_OpeningBracketMissing, StringResources.Message_OpeningBracketExtra);
                CompareCounts(currentPair, source, target, closing, ClosingBracketMissingKey, ClosingBracketExtraKey,
                    StringResources.Message_ClosingBracketMissing, StringResources.Message_ClosingBracketExtra);
            }
        }

        /// <summary>
        /// Compares how often one character occurs in each text. When the target has fewer, the
        /// finding spans the whole target, since no single position is the missing one. When it has
        /// more, the finding points at the last occurrence in the target. Source "(a)" against
        /// target "((a)" reports an extra opening bracket at index 1.
        /// </summary>
        private void CompareCounts(QASegmentPair currentPair, string source, string target, char bracket, string missingKey, string extraKey,
            string missingMessage, string extraMessage)
        {
            var sourceCount = source.Count(c => c == bracket);
            var targetCount = target.Count(c => c == bracket);
            if (sourceCount > targetCount)
            {
                currentPair.ReportTarget(this, _settings.CheckBracketsSeverity, string.Format(missingMessage, bracket), missingKey,
                    StringResources.Message_Brackets_Description, 0, target.Length);
            }
            else if (targetCount > sourceCount)
            {
                var index = target.LastIndexOf(bracket);
                currentPair.ReportTarget(this, _settings.CheckBracketsSeverity, string.Format(extraMessage, bracket), extraKey,
                    StringResources.Message_Brackets_Description, index, 1);
            }
        }

        /// <summary>
        /// Returns the index of the last character that is neither whitespace nor in the group's
        /// spaces, or -1 for an empty or all-space text; "Hi. " gives 2.
        /// </summary>
        private int LastNonSpace(string text)
        {
            var i = text.Length - 1;
            while (i >= 0 && (char.IsWhiteSpace(text[i]) || _punctuationGroups.Spaces.Contains(text[i])))
            {
                i--;
            }
            return i;
        }

        /// <summary>
        /// Index of the first letter, or -1 when the text has none.
        /// </summary>
        private static int FirstLetter(string text)
        {
            for (var i = 0; i < text.Length; i++)
            {
                if (char.IsLetter(text[i]))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
