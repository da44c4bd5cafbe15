/*
 * Measures a target's plain-text length once and tests it against two kinds of limit, each turned
 * on by its own setting and all reported at the same severity. Context limits come from the
 * metadata of the pair's contexts, the fixed limit from the settings, and both may report the same
 * target. Process always returns true.
 */
using System.Globalization;
using System.Linq;
using Garletor.Verification.QAChecker.MessagesUI;
using Garletor.Verification.QAChecker.Settings;

namespace Garletor.Verification.QAChecker.Processors
{
    /// <summary>
    /// The length checks of a target: longer or shorter than the limits its file type gives the contexts of its
    /// paragraph (their "length_max_value" and "length_min_value", in characters), and longer than the fixed number of
    /// characters for all contexts or for the contexts listed.
    /// </summary>
    internal class ProcessorLength : IQAProcessor
    {
        private const string LengthMaximumMetaData = "length_max_value";
        private const string LengthMinimumMetaData = "length_min_value";

        private const string FixedKey = "Fixed";
        private const string ContextLongKey = "ContextLong";
        private const string ContextShortKey = "ContextShort";

        private readonly LengthVerificationSettings _settings;

        public ProcessorLength(LengthVerificationSettings lengthVerificationSettings)
        {
            _settings = lengthVerificationSettings;
        }

        public bool Process(QASegmentPair currentPair)
        {
            var length = currentPair.TargetText.PlainText.Length;
            if (_settings.CheckFilterLengthLimit)
            {
                foreach (var context in currentPair.Contexts)
                {
                    // Contexts are read in turn; the first whose limits the target breaks gives
                    // the single report and ends the loop, with the maximum tested before the
                    // minimum.
                    var maximum = GetLimit(context.GetMetaData(LengthMaximumMetaData));
                    var minimum = GetLimit(context.GetMetaData(LengthMinimumMetaData));
                    if (maximum.HasValue && length > maximum.Value)
                    {
                        // The mark starts at the limit and covers the overflow: a 120-character
                        // target with maximum 100 marks offsets 100 to 119.
                        currentPair.ReportTarget(this, _settings.LengthLimitationSeverity,
                            string.Format(StringResources.Message_LengthLimitationContextLong, length, maximum.Value), ContextLongKey,
                            StringResources.Message_LengthLimitation_Description, maximum.Value, length - maximum.Value);
                        break;
                    }
                    if (minimum.HasValue && length < minimum.Value)
                    {
                        // A target that is too short is marked as a whole.
                        currentPair.ReportTarget(this, _settings.LengthLimitationSeverity,
                            string.Format(StringResources.Message_LengthLimitationContextShort, length, minimum.Value), ContextShortKey,
                            StringResources.Message_LengthLimitation_Description, 0, length);
                        break;
                    }
                }
            }
            // With AbsoluteCharCountValue 80, an 81-character target is reported and an
            // 80-character one is not.
            if (_settings.CheckAbsoluteLength && length > _settings.AbsoluteCharCountValue && IsCheckedContext(currentPair))
            {
                currentPair.ReportTarget(this, _settings.LengthLimitationSeverity,
                    string.Format(StringResources.Message_LengthLimitationFixed, length, _settings.AbsoluteCharCountValue), FixedKey,
                    StringResources.Message_LengthLimitation_Description, _settings.AbsoluteCharCountValue, length - _settings.AbsoluteCharCountValue);
            }
            return true;
        }

        public string GetMessageType(string messageKey)
        {
            // Each key maps to one shared message type; any other key gets the class's full name
            // and the key joined by a comma.
            switch (messageKey)
            {
                case FixedKey:
                    return QAMessageTypes.LenghtLimitationFixed;
                case ContextLongKey:
                    return QAMessageTypes.LenghtLimitationContextLong;
                case ContextShortKey:
                    return QAMessageTypes.LenghtLimitationContextShort;
                default:
                    return GetType().FullName + "," + messageKey;
            }
        }

        /// <summary>
        /// Listed elements match a context by its type or its display name; with no list and not
        /// all contexts, nothing gets the fixed check.
        /// </summary>
        private bool IsCheckedContext(QASegmentPair currentPair)
        {
            if (_settings.CheckAllContexts)
            {
                return true;
            }
            var elements = _settings.AbsoluteLengthElements;
            return elements != null && currentPair.Contexts.Any(context => elements.Contains(context.ContextType) || elements.Contains(context.DisplayName));
        }

        private static int? GetLimit(string value)
        {
            // Missing, non-numeric, zero or negative metadata gives no limit, so "0" does not make
            // every target too long.
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var limit) && limit > 0 ? limit : null;
        }
    }
}
