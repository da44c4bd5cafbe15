/*
 * For each kind of value turned on in the settings, finds every occurrence in the source and
 * target plain text and gives each a key meant to stay the same across the ways languages write
 * it. The two lists are then matched by key. Keys are compared as plain strings, so a value counts
 * as present in the target only when its normalised form is equal.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Garletor.Verification.QAChecker.MessagesUI;
using Garletor.Verification.QAChecker.Settings;

namespace Garletor.Verification.QAChecker.Processors
{
    /// <summary>
    /// Compares the numbers, times, dates and measurements of a target with those of its source, written in either
    /// language's way: numbers by their digits (group and decimal separators differ between languages), times by hour
    /// and minute (12-hour times with am/pm as 24-hour times), dates by their parts in any order, measurements by
    /// their digits and unit. Those of the source the target lacks are reported as missing, those the target has more
    /// of as extra.
    /// </summary>
    internal class ProcessorNumbers : IQAProcessor
    {
        /// <summary>
        /// Thousand groups may be split by dot, comma, no-break space, narrow no-break space,
        /// apostrophe or space, and a minus may be a hyphen or U+2212; the lookarounds keep a
        /// number from starting or ending inside a word or another number.
        /// </summary>
        private static readonly Regex Number = new Regex(@"(?<![\w.,])[-\u2212]?\d+(?:[.,\u00A0\u202F' ]\d{3})*(?:[.,]\d+)?(?![\w])", RegexOptions.Compiled);
        /// <summary>
        /// Hour and minute are groups 1 and 2, seconds group 3 and the a or p of am or pm group 4;
        /// hour and minute may be split by a colon, a dot or h.
        /// </summary>
        private static readonly Regex Time = new Regex(@"(?<![\w:.])(\d{1,2})[:.h](\d{2})(?:[:.](\d{2}))?(?:\s?([aApP])\.?[mM]\.?)?(?![\w:])", RegexOptions.Compiled);
        /// <summary>
        /// Group 2 is the separator, and the back-reference makes both separators the same, so
        /// 1/2/3 is found and 1/2-3 is not.
        /// </summary>
        private static readonly Regex Date = new Regex(@"(?<![\w./-])(\d{1,4})([./-])(\d{1,2})\2(\d{1,4})(?![\w/-])", RegexOptions.Compiled);
        private static readonly Regex Measurement = new Regex(@"(?<![\w.,])(\d+(?:[.,]\d+)?)\s?(mm|cm|km|m|mg|kg|g|ml|cl|dl|l|°C|°F|in|ft|yd|mi|lb|oz|kW|W|V|A|Hz|kHz|MHz|GHz|KB|MB|GB|TB)(?![\w])", RegexOptions.Compiled);

        private readonly NumbersSettings _settings;

        public ProcessorNumbers(NumbersSettings numbersSettings)
        {
            _settings = numbersSettings;
        }

        public bool Process(QASegmentPair currentPair)
        {
            var source = currentPair.SourceText.PlainText;
            var target = currentPair.TargetText.PlainText;
            if (_settings.CheckNumbers)
            {
                Compare(currentPair, Find(Number, source, NumberKey), Find(Number, target, NumberKey), _settings.CheckNumbersSeverity,
                    QAMessageTypes.NumberMissing_Unlocalized, QAMessageTypes.NumberExtra, StringResources.Message_NumberMissing, StringResources.Message_NumberExtra);
            }
            if (_settings.CheckTimes)
            {
                Compare(currentPair, Find(Time, source, TimeKey), Find(Time, target, TimeKey), _settings.CheckTimesSeverity,
                    QAMessageTypes.TimeMissing_Unlocalized, QAMessageTypes.TimeExtra, StringResources.Message_TimeMissing, StringResources.Message_TimeExtra);
            }
            if (_settings.CheckDates)
            {
                Compare(currentPair, Find(Date, source, DateKey), Find(Date, target, DateKey), _settings.CheckDatesSeverity,
                    QAMessageTypes.DateMissing_Unlocalized, QAMessageTypes.DateExtra, StringResources.Message_DateMissing, StringResources.Message_DateExtra);
            }
            if (_settings.CheckMeasurements)
            {
                Compare(currentPair, Find(Measurement, source, MeasurementKey), Find(Measurement, target, MeasurementKey), _settings.CheckMeasurementsSeverity,
                    QAMessageTypes.MeasurementMissing_Unlocalized, QAMessageTypes.MeasurementExtra, StringResources.Message_MeasurementMissing, StringResources.Message_MeasurementExtra);
            }
            return true;
        }

        /// <summary>
        /// The message keys of this processor are the shared message types themselves.
        /// </summary>
        public string GetMessageType(string messageKey)
        {
            return messageKey;
        }

        private void Compare(QASegmentPair currentPair, List<KeyValuePair<string, Match>> source, List<KeyValuePair<string, Match>> target, int severity,
            string missingKey, string extraKey, string missingMessage, string extraMessage)
        {
            // Matching works like a multiset: each source item removes the first target item with
            // its key, so source "5 or 5" with target "5" reports one 5 as missing, and target
            // items left over are extra.
            var unmatchedTarget = target.ToList();
            foreach (var item in source)
            {
                var found = unmatchedTarget.FindIndex(t => t.Key == item.Key);
                if (found >= 0)
                {
                    unmatchedTarget.RemoveAt(found);
                }
                else
                {
                    // Missing values are marked in the source and extra ones in the target, at
                    // their match's position and length; the formatted message also serves as the
                    // description.
                    currentPair.ReportSource(this, severity, string.Format(missingMessage, item.Value.Value), missingKey,
                        string.Format(missingMessage, item.Value.Value), item.Value.Index, item.Value.Length);
                }
            }
            foreach (var item in unmatchedTarget)
            {
                currentPair.ReportTarget(this, severity, string.Format(extraMessage, item.Value.Value), extraKey,
                    string.Format(extraMessage, item.Value.Value), item.Value.Index, item.Value.Length);
            }
        }

        private static List<KeyValuePair<string, Match>> Find(Regex regex, string text, Func<Match, string> key)
        {
            return regex.Matches(text).Cast<Match>().Select(match => new KeyValuePair<string, Match>(key(match), match)).ToList();
        }

        private static string NumberKey(Match match)
        {
            var negative = match.Value.StartsWith("-", StringComparison.Ordinal) || match.Value.StartsWith("\u2212", StringComparison.Ordinal);
            // Only the sign and the digits stay, without leading zeros: "1,234.5" and "1.234,5"
            // both give "12345", a minus written with U+2212 becomes "-", and "0" gives an empty
            // key, which still matches another zero.
            return (negative ? "-" : string.Empty) + new string(match.Value.Where(char.IsDigit).ToArray()).TrimStart('0');
        }

        private static string TimeKey(Match match)
        {
            var hour = int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
            var marker = match.Groups[4].Value.ToLowerInvariant();
            // "3:30 pm" gives hour 15 and key "15:30", matching "15.30"; "12:05 am" gives "00:05",
            // and 12 pm stays 12.
            if (marker == "p" && hour < 12)
            {
                hour += 12;
            }
            else if (marker == "a" && hour == 12)
            {
                hour = 0;
            }
            var seconds = match.Groups[3].Success ? ":" + match.Groups[3].Value : string.Empty;
            return hour.ToString("00", CultureInfo.InvariantCulture) + ":" + match.Groups[2].Value + seconds;
        }

        private static string DateKey(Match match)
        {
            // Parts are parsed as numbers and sorted, so order and leading zeros don't matter:
            // "01/02/03" and "3.2.1" both give "1/2/3".
            var parts = new[] { match.Groups[1].Value, match.Groups[3].Value, match.Groups[4].Value }
                .Select(part => int.Parse(part, CultureInfo.InvariantCulture))
                .OrderBy(part => part);
            return string.Join("/", parts);
        }

        private static string MeasurementKey(Match match)
        {
            // The decimal separator and the space before the unit drop out, so "1,5 kg" and
            // "1.5kg" both give "15kg".
            return new string(match.Groups[1].Value.Where(char.IsDigit).ToArray()) + match.Groups[2].Value;
        }
    }
}
