/*
 * Parses the text markers that the Java annotators wrap around each segment. The start marker is
 * the prefix, the segment ID and the suffix; the end marker is a fixed string. ExtractSegmentId
 * strips a start marker and then an end marker from the text, and returns the ID it found or null.
 */
using System;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.JavaResource.Preview
{
   public class AnnotationHelpers
    {
        // annotation components
        public const string StartAnnotationPrefix = @"SDLSDLSDL_";
        public const string StartAnnotationSuffix = @"_SEGMENTSTART";
        public const string EndAnnotation = @"SDLSDLSDLSEGMENTEND";

        /// <summary>
        /// Returns the segment ID from the paragraph unit and annotations.
        /// If annotations are not present then returns null.
        /// </summary>
        public string ExtractSegmentId(string paragraphUnitId, string textContent, out string remainingText)
        {

            remainingText = textContent;
            // The null check has to come first because the static helpers call IndexOf on their
            // input, which would throw on null.
            if (remainingText == null)
                return null;
            string startId;
            string remainingTextAfterStartAnnotation;
            // When no start marker is found, startId comes back null and the text is left as it
            // was.
            if (TryExtractStartAnnotation(remainingText, out startId, out remainingTextAfterStartAnnotation))
                remainingText = remainingTextAfterStartAnnotation;

            string remainingTextAfterEndAnnotation;
            // The end search runs on the text left after the start marker; the first end marker
            // and everything after it are dropped.
            if (TryExtractEndAnnotation(remainingText, out remainingTextAfterEndAnnotation))
                remainingText = remainingTextAfterEndAnnotation;
            return startId;
        }

        public static bool TryExtractStartAnnotation(string input, out string value, out string remaining)
        {
            // Only the first prefix and the first suffix count, so a suffix that comes before the
            // prefix fails even if a valid pair follows.
            int startIdPos = input.IndexOf(StartAnnotationPrefix, StringComparison.InvariantCulture);
            int endIdPos = input.IndexOf(StartAnnotationSuffix, StringComparison.InvariantCulture);

            // end tag must come after the start tag.
            if ((startIdPos == -1) || (endIdPos == -1) || (startIdPos >= endIdPos))
            {
                value = null;
                remaining = null;
                return false;
            }
            // Example: "aSDLSDLSDL_7_SEGMENTSTARTb" has the prefix at 1 and the suffix at 12, so
            // the value is "7" and remaining is "b" from index 25; the text before the prefix is
            // lost.
            remaining = input.Substring(endIdPos + StartAnnotationSuffix.Length);

            int startIndex = startIdPos + StartAnnotationPrefix.Length;
            int length = endIdPos - startIndex;

            value = input.Substring(startIndex, length);
            return true;
        }

        public static bool TryExtractEndAnnotation(string input, out string remaining)
        {
            int endIdPos = input.IndexOf(EndAnnotation, StringComparison.InvariantCulture);

            if (endIdPos != -1)
            {
                remaining = input.Substring(0, endIdPos);
                return true;
            }
            remaining = null;
            return false;
        }
    }
}
