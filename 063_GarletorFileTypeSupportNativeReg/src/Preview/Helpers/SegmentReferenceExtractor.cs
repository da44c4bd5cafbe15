/*
 * Finds an encoded annotation marker in a string, decodes the reference between its opening and
 * closing parts, and reports whether it is an end marker. The constructor encodes the marker parts
 * once per instance.
 */
using System;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;

namespace Garletor.FileTypeSupport.Native.RegEx.Preview.Helpers
{
    internal class SegmentReferenceExtractor
    {
        private readonly AnnotationTranscoder _annotationTranscoder;

        private const string GarletorSlash = "GARLETOR/";
        private const string SlashGarletor = "/GARLETOR";
        private readonly string _garletorSlashEncoded;
        private readonly string _slashGarletorEncoded;

        public SegmentReferenceExtractor()
        {
            _annotationTranscoder = new AnnotationTranscoder();
            _garletorSlashEncoded = _annotationTranscoder.Encode(GarletorSlash);
            _slashGarletorEncoded = _annotationTranscoder.Encode(SlashGarletor);
        }

        public bool TryExtractAnnotation(string input, out string segmentReference, out bool isEnd, out string remainingText)
        {
            // Both searches find only the first occurrence. Input must not be null, because
            // IndexOf is called on it.
            var startIndex = input.IndexOf(_garletorSlashEncoded, StringComparison.Ordinal);
            var endIndex = input.IndexOf(_slashGarletorEncoded, StringComparison.Ordinal);
            remainingText = string.Empty;
            // If a part is missing, or the closing part does not come after the opening one, it
            // returns false with a null reference, isEnd false and empty remaining text.
            if (startIndex == -1 || endIndex == -1 || startIndex >= endIndex)
            {
                segmentReference = null;
                isEnd = false;
                return false;
            }

            // The reference is decoded from the encoded text strictly between the two parts.
            segmentReference = _annotationTranscoder.Decode(input.Substring(startIndex + _garletorSlashEncoded.Length, endIndex - (startIndex + _garletorSlashEncoded.Length)));
            remainingText = input.Substring(endIndex + _garletorSlashEncoded.Length);
            // End markers are written as "GARLETOR/-/ref/GARLETOR", so their decoded reference is
            // "-/ref".
            isEnd = segmentReference.StartsWith("-/", StringComparison.Ordinal);
            return true;
        }
    }
}
