/*
 * Removes encoded segment annotations from preview text and returns the segment id they carry. The
 * three markers are encoded once in the constructor with the same transcoder that later decodes
 * ids, so every search compares encoded text with encoded text. ExtractSegmentId first cuts away
 * everything up to and including the start annotation, then cuts what is left at the first end
 * marker.
 */
using System;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;

namespace Garletor.FileTypeSupport.Filters.PO.Preview
{
    /// <summary>
    /// Strips encoded "GARLETOR/id/GARLETOR" start markers and "GARLETOR/-/" end markers from preview text.
    /// </summary>
    public class AnnotationHelpers
    {
        private readonly string _garletorSlashEncoded;
        private readonly string _slashGarletorEncoded;
        private readonly string _endAnnotationPrefixEncoded;
        
        private readonly IAnnotationTranscoder _transcoder = new AnnotationTranscoder();

        public AnnotationHelpers()
        {
            _garletorSlashEncoded = _transcoder.Encode("GARLETOR/");
            _slashGarletorEncoded = _transcoder.Encode("/GARLETOR");
            _endAnnotationPrefixEncoded = _transcoder.Encode("GARLETOR/-/");
        }

        /// <summary>
        /// Returns null and leaves remainingText as the input when no start annotation is found,
        /// though the end marker is still stripped in that case. Example: for encoded text standing
        /// for start marker, id, "Hello", end marker, the id is returned and remainingText is
        /// "Hello".
        /// </summary>
        public string ExtractSegmentId(string textContent, out string remainingText)
        {
            remainingText = textContent;
            if (remainingText == null)
            {
                return null;
            }

            string value;
            string remainingText2;
            if (TryExtractStartAnnotation(remainingText, out value, out remainingText2))
            {
                remainingText = remainingText2;
            }
            string remainingText3;
            if (TryExtractEndAnnotation(remainingText, out remainingText3))
            {
                remainingText = remainingText3;
            }

            return value;
        }

        public bool TryExtractStartAnnotation(string input, out string value, out string remaining)
        {
            var startIndex = input.IndexOf(_garletorSlashEncoded, 0, StringComparison.Ordinal);
            var endIndex = input.IndexOf(_slashGarletorEncoded, 0, StringComparison.Ordinal);

            // Only the first occurrence of each marker is used, so if the closing marker comes
            // before the first opening one the input counts as having no annotation.
            if (startIndex == -1 || endIndex == -1 || startIndex >= endIndex)
            {
                value = null;
                remaining = null;
                return false;
            }

            remaining = input.Substring(endIndex + _slashGarletorEncoded.Length);

            var valueStartIndex = startIndex + _garletorSlashEncoded.Length;
            var valueLength = endIndex - valueStartIndex;
            var encodedValue = input.Substring(valueStartIndex, valueLength);
            // Text between the markers is decoded, e.g. encoded "GARLETOR/12/GARLETOR" yields "12".
            value = _transcoder.Decode(encodedValue);
            
            return true;
        }

        public bool TryExtractEndAnnotation(string input, out string remaining)
        {
            var endIndex = input.IndexOf(_endAnnotationPrefixEncoded, StringComparison.Ordinal);
            if (endIndex != -1)
            {
                // Everything from the first end marker onward is dropped, including any text after
                // it.
                remaining = input.Substring(0, endIndex);
                return true;
            }
            remaining = null;
            return false;
        }
    }
}
