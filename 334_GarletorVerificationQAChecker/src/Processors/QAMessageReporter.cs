using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.Verification.QAChecker.MessagesUI;
using Garletor.Verification.QAChecker.Model;

namespace Garletor.Verification.QAChecker.Processors
{
    /// <summary>
    /// Reports the findings of the QA checks through the framework's bilingual message reporter, under the QA checker's
    /// name, with the message data the editor's message control and the verification report read
    /// (<see cref="QaCheckerCustomMessageData"/>: the message type, a longer description, a suggested change and the
    /// segments' text). A reporter that takes no message data gets the message alone.
    /// </summary>
    internal class QAMessageReporter
    {
        private readonly IBilingualContentMessageReporter _reporter;
        private readonly object _originator;
        private readonly string _origin;

        public QAMessageReporter(IBilingualContentMessageReporter reporter, object originator, string origin)
        {
            _reporter = reporter;
            _originator = originator;
            _origin = origin;
        }

        /// <summary>
        /// Reports a finding about a range of the pair's target (or its source) text.
        /// </summary>
        /// <param name="processor">The check that found it; it names the message type of its message key.</param>
        /// <param name="severity">The severity setting of the check (see <see cref="QACheckerSeverity"/>).</param>
        /// <param name="suggestion">A suggested change (the text to replace, the text to put instead), or null.</param>
        public void Report(IQAProcessor processor, QASegmentPair segmentPair, int severity, string message, string messageKey, string detailedDescription,
            bool inTarget, int offset, int length, KeyValuePair<string, string>? suggestion)
        {
            if (_reporter == null)
            {
                return;
            }
            var text = inTarget ? segmentPair.TargetText : segmentPair.SourceText;
            var fromLocation = text.GetLocation(offset);
            var uptoLocation = text.GetEndLocation(offset, length);
            var messageType = processor.GetMessageType(messageKey);
            var messageData = suggestion.HasValue
                ? new QaCheckerCustomMessageData(messageType, detailedDescription, suggestion.Value, segmentPair.SourceText.PlainText, segmentPair.TargetText.PlainText)
                : new QaCheckerCustomMessageData(messageType, detailedDescription, segmentPair.SourceText.PlainText, segmentPair.TargetText.PlainText);
            var level = GetErrorLevel(severity);
            if (_reporter is IBilingualContentMessageReporterWithExtendedData extendedReporter)
            {
                extendedReporter.ReportMessage(_originator, _origin, level, message, fromLocation, uptoLocation, messageData);
            }
            else
            {
                _reporter.ReportMessage(_originator, _origin, level, message, fromLocation, uptoLocation);
            }
        }

        /// <summary>
        /// The message level of a severity setting: error, warning, or note for the rest.
        /// </summary>
        public static ErrorLevel GetErrorLevel(int severity)
        {
            switch ((QACheckerSeverity)severity)
            {
                case QACheckerSeverity.Error:
                    return ErrorLevel.Error;
                case QACheckerSeverity.Warning:
                    return ErrorLevel.Warning;
                default:
                    return ErrorLevel.Note;
            }
        }
    }
}
