/*
 * Produces a string that identifies a segment in preview output. The base class returns an empty
 * string. The bilingual variant joins the paragraph unit id and the segment id. The BCM variant
 * reads the encoded markers that `BcmAnnotator` placed at both ends of a segment, removes them
 * from the segment and returns the id taken from the start marker.
 */
using System;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Json.Preview.Helpers
{
    internal abstract class SegmentReferenceExtractor
    {
        public virtual string ExtractSegmentReference(string paragraphUnitId, ISegment segment) { return string.Empty; }
    }

    internal class BilingualSegmentReferenceExtractor : SegmentReferenceExtractor
    {
        /// <summary>
        /// For example, paragraph unit `p1` and segment `7` give `p1DELIMITER7`.
        /// </summary>
        private const string IdCombinationFormat = "{0}DELIMITER{1}";

        public override string ExtractSegmentReference(string paragraphUnitId, ISegment segment)
        {
            return string.Format(CultureInfo.InvariantCulture, IdCombinationFormat, paragraphUnitId, segment.Properties.Id.Id);
        }
    }

    internal class BcmSegmentReferenceExtractor : SegmentReferenceExtractor
    {
        private readonly AnnotationTranscoder _annotationTranscoder;
        /// <summary>
        /// The encoded marker pieces are computed once per instance and reused for every search.
        /// </summary>
        private readonly string _garletorSlashEncoded;
        private readonly string _slashGarletorEncoded;

        public BcmSegmentReferenceExtractor()
        {
            _annotationTranscoder = new AnnotationTranscoder();

            _garletorSlashEncoded = _annotationTranscoder.Encode("GARLETOR/");
            _slashGarletorEncoded = _annotationTranscoder.Encode("/GARLETOR");
        }

        public override string ExtractSegmentReference(string paragraphUnitId, ISegment segment)
        {
            var first = segment.FirstOrDefault() as IText;
            var last = segment.LastOrDefault() as IText;

            // Returns null when either end of the segment is not a text node, such as an empty
            // segment or one that begins or ends with a tag.
            if (first == null || last == null)
            {
                return null;
            }

            string startReference;
            if (TryExtractAnnotation(first.Properties.Text, out startReference))
            {
                // Removing the marker node makes later processing see only the segment's own
                // content. The start node is removed before the end node is checked.
                first.RemoveFromParent();
            }
            else
            {
                return null;
            }

            string endReference;
            if (TryExtractAnnotation(last.Properties.Text, out endReference))
            {
                last.RemoveFromParent();
            }
            else
            {
                return null;
            }

            // The end marker's decoded value, for example `-/5`, only has to be present; only the
            // start value is returned.
            return startReference;
        }

        public bool TryExtractAnnotation(string input, out string value)
        {
            // Each search finds the first occurrence only.
            int startIndex = input.IndexOf(_garletorSlashEncoded, StringComparison.Ordinal);
            int endIndex = input.IndexOf(_slashGarletorEncoded, StringComparison.Ordinal);

            // The prefix must come before the suffix; otherwise there is no value to decode.
            if (startIndex == -1 || endIndex == -1 || startIndex >= endIndex)
            {
                value = null;
                return false;
            }

            value = _annotationTranscoder.Decode(input.Substring(startIndex + _garletorSlashEncoded.Length, endIndex - (startIndex + _garletorSlashEncoded.Length)));
            return true;
        }
    }
}
