using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Bilingual.WsXliff
{
    /// <summary>
    /// Checks a translated segment against what the workflow server's XLIFF can take back: only the
    /// placeholders of the source, no tag pairs, and no more characters than the unit's
    /// max_segment_length. Every fault is reported as an error.
    /// </summary>
    internal static class WsXliffVerifier
    {
        /// <summary>
        /// The target must hold the same placeholders as the source (by tag id) and no tag pair, since
        /// the file's inline codes are ph elements only.
        /// </summary>
        public static void CheckTagConsistency(ISegmentPair segmentPair, IBilingualContentMessageReporter reporter)
        {
            var sourceTagIds = segmentPair.Source.AllSubItems.OfType<IPlaceholderTag>().Select(tag => tag.TagProperties.TagId.Id).ToList();
            var targetTags = segmentPair.Target.AllSubItems.OfType<IAbstractTag>().ToList();

            foreach (var tag in targetTags)
            {
                var location = new TextLocation(tag);
                if (tag is ITagPair)
                {
                    Report(reporter, string.Format(CultureInfo.CurrentCulture, StringResources.TagPairDetected, tag.TagProperties.DisplayText), location);
                }
                else if (!sourceTagIds.Remove(tag.TagProperties.TagId.Id))
                {
                    Report(reporter, string.Format(CultureInfo.CurrentCulture, StringResources.PlaceholderAdded, tag.TagProperties.DisplayText), location);
                }
            }

            // What is left of the source's placeholders is missing from the target.
            foreach (var tagId in sourceTagIds)
            {
                Report(reporter, string.Format(CultureInfo.CurrentCulture, StringResources.PlaceholderDeleted, tagId), new TextLocation((IAbstractMarkupDataContainer)segmentPair.Target));
            }
        }

        /// <summary>
        /// A unit with a max_segment_length above 0 is a paragraph unit of its own, which carries the
        /// limit in the metadata of its context; the target's text may not be longer.
        /// </summary>
        public static void CheckMaxSegmentLength(IParagraphUnit paragraphUnit, ISegment target, IBilingualContentMessageReporter reporter)
        {
            var maxLength = GetMaxSegmentLength(paragraphUnit);
            if (maxLength <= 0)
            {
                return;
            }

            var length = target.AllSubItems.OfType<IText>().Sum(text => text.Properties.Text.Length);
            if (length > maxLength)
            {
                Report(reporter, StringResources.MaxSegmentLengthExceeded, new TextLocation((IAbstractMarkupDataContainer)target));
            }
        }

        private static int GetMaxSegmentLength(IParagraphUnit paragraphUnit)
        {
            IEnumerable<IContextInfo> contexts = paragraphUnit.Properties.Contexts?.Contexts ?? Enumerable.Empty<IContextInfo>();
            var value = contexts.Select(context => context.GetMetaData(XliffConstants.ATTR_SEGMENT_LENGTH)).FirstOrDefault(v => v != null);
            int maxLength;
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out maxLength) ? maxLength : 0;
        }

        private static void Report(IBilingualContentMessageReporter reporter, string message, TextLocation location)
        {
            reporter.ReportMessage(null, StringResources.VerifierName, ErrorLevel.Error, message, location, location);
        }
    }
}
