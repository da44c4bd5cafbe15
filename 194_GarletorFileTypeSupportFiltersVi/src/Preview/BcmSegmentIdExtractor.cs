/*
 * Takes a segment id back out of marker text placed at the start and end of a segment, removes
 * those markers from the segment's text and returns the id. The constructor encodes the three
 * marker pieces once, with the same transcoder VisioBcmSegmentAnnotator uses to write them, so
 * searches can match the encoded text directly. ExtractSegmentId finds and strips the start marker
 * first, then the end marker, and returns null whenever either step fails.
 */
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Visio.Preview
{
    internal class BcmSegmentIdExtractor : ISegmentIdExtractor
    {
        private readonly AnnotationTranscoder _annotationTranscoder = new AnnotationTranscoder();

        private readonly string _garletorSlashEncoded;
        private readonly string _slashGarletorEncoded;
        private readonly string _endAnnotationPrefixEncoded;

        public BcmSegmentIdExtractor()
        {
            _garletorSlashEncoded = _annotationTranscoder.Encode("GARLETOR/");
            _slashGarletorEncoded = _annotationTranscoder.Encode("/GARLETOR");
            _endAnnotationPrefixEncoded = _annotationTranscoder.Encode("GARLETOR/-/");
        }

        /// <summary>
        /// Needs text units as both the first and last child, or it returns null. If the start
        /// marker is stripped but no end marker is found, the start text has already been changed
        /// when null comes back. When one text unit holds both markers, it is both start and end,
        /// so the end marker is searched in text already trimmed of the start marker.
        /// </summary>
        public string ExtractSegmentId(string paragraphUnitId, ISegment segment)
        {
            var startTextUnit = segment.FirstOrDefault() as IText;
            var endTextUnit = segment.LastOrDefault() as IText;
            if (startTextUnit == null || endTextUnit == null)
            {
                return null;
            }

            string segmentId;
            if (TryExtractStartAnnotation(startTextUnit.Properties.Text, out segmentId, out var remaining))
            {
                if (string.IsNullOrEmpty(remaining))
                {
                    startTextUnit.RemoveFromParent();
                }
                else
                {
                    startTextUnit.Properties.Text = remaining;
                }
            }
            else
            {
                return null;
            }

            if (TryExtractEndAnnotation(endTextUnit.Properties.Text, out remaining))
            {
                if (string.IsNullOrEmpty(remaining))
                {
                    endTextUnit.RemoveFromParent();
                }
                else
                {
                    endTextUnit.Properties.Text = remaining;
                }
            }
            else
            {
                return null;
            }

            return segmentId;
        }

        /// <summary>
        /// Uses the first ordinal match of each marker, and fails unless the opening marker comes
        /// before the closing one. For input S + X + T + "Hello", where S and T are the encoded
        /// opening and closing markers, value is Decode(X) and remaining is "Hello". Text before S
        /// is dropped.
        /// </summary>
        public bool TryExtractStartAnnotation(string input, out string value, out string remaining)
        {
            var indexOfStart = input.IndexOf(_garletorSlashEncoded, 0, StringComparison.Ordinal);
            var indexOfEnd = input.IndexOf(_slashGarletorEncoded, 0, StringComparison.Ordinal);
            if (indexOfStart == -1 || indexOfEnd == -1 || indexOfStart >= indexOfEnd)
            {
                value = null;
                remaining = null;
                return false;
            }

            remaining = input.Substring(indexOfEnd + _slashGarletorEncoded.Length);
            var valueStartIndex = indexOfStart + _garletorSlashEncoded.Length;
            var encodedValue = input.Substring(valueStartIndex, indexOfEnd - valueStartIndex);
            value = _annotationTranscoder.Decode(encodedValue);
            return true;
        }

        /// <summary>
        /// Cuts everything from the first end-marker prefix onward, including the encoded id and
        /// closing marker. That id is not compared with the one from the start marker.
        /// </summary>
        public bool TryExtractEndAnnotation(string input, out string remaining)
        {
            var endAnnotationIndex = input.IndexOf(_endAnnotationPrefixEncoded, StringComparison.Ordinal);
            if (endAnnotationIndex != -1)
            {
                remaining = input.Substring(0, endAnnotationIndex);
                return true;
            }

            remaining = null;
            return false;
        }
    }
}
