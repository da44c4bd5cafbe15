using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.Verification.QAChecker.Processors
{
    /// <summary>
    /// A segment pair as the QA checks take it: its source and target text, its paragraph unit's contexts, and the
    /// reporter the checks report their findings on it through.
    /// </summary>
    internal class QASegmentPair
    {
        private readonly QAMessageReporter _reporter;

        public QASegmentPair(IParagraphUnit paragraphUnit, ISegmentPair segmentPair, QAMessageReporter reporter)
        {
            ParagraphUnit = paragraphUnit;
            SegmentPair = segmentPair;
            _reporter = reporter;
            SourceText = new SegmentText(segmentPair.Source);
            TargetText = new SegmentText(segmentPair.Target);
        }

        public IParagraphUnit ParagraphUnit { get; }

        public ISegmentPair SegmentPair { get; }

        public ISegmentPairProperties Properties => SegmentPair.Properties;

        public SegmentText SourceText { get; }

        public SegmentText TargetText { get; }

        public bool IsLocked => SegmentPair.Properties != null && SegmentPair.Properties.IsLocked
            || ParagraphUnit.Properties != null && ParagraphUnit.Properties.LockType != LockTypeFlags.Unlocked;

        public ConfirmationLevel ConfirmationLevel => SegmentPair.Properties?.ConfirmationLevel ?? ConfirmationLevel.Unspecified;

        /// <summary>
        /// Translated, approved or signed off.
        /// </summary>
        public bool IsConfirmed => ConfirmationLevel == ConfirmationLevel.Translated
            || ConfirmationLevel == ConfirmationLevel.ApprovedTranslation
            || ConfirmationLevel == ConfirmationLevel.ApprovedSignOff;

        public ITranslationOrigin TranslationOrigin => SegmentPair.Properties?.TranslationOrigin;

        /// <summary>
        /// The contexts of the pair's paragraph unit, innermost first.
        /// </summary>
        public IEnumerable<IContextInfo> Contexts
        {
            get
            {
                var contexts = ParagraphUnit.Properties?.Contexts?.Contexts;
                return contexts == null ? Enumerable.Empty<IContextInfo>() : contexts.Reverse();
            }
        }

        /// <summary>
        /// Whether the target text is excluded from the checks that follow (set by the exclusions).
        /// </summary>
        public bool IsExcluded { get; set; }

        public void ReportTarget(IQAProcessor processor, int severity, string message, string messageKey, string detailedDescription, int offset, int length,
            KeyValuePair<string, string>? suggestion = null)
        {
            _reporter.Report(processor, this, severity, message, messageKey, detailedDescription, true, offset, length, suggestion);
        }

        public void ReportSource(IQAProcessor processor, int severity, string message, string messageKey, string detailedDescription, int offset, int length)
        {
            _reporter.Report(processor, this, severity, message, messageKey, detailedDescription, false, offset, length, null);
        }
    }
}
