/*
 * Rewrites encoded segment markers in preview text into sig elements. ConvertIn scans for pairs of
 * start and end delimiters and decodes the text between them with the shared transcoder. It emits
 * an opening tag with that text as the id, or a closing tag for end markers, and copies text
 * outside marker pairs unchanged.
 */
using System;
using System.Text;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;

namespace Garletor.FileTypeSupport.Filters.Yaml.Preview.Annotation
{
    /// <summary>
    ///     Converts annotation markers to HTML for rendering in a web browser.
    /// </summary>
    internal static class AnnotationToSigConverter
    {
        private static readonly AnnotationTranscoder AnnotationTranscoder = new AnnotationTranscoder();

        public static string ConvertIn(string input)
        {
            // Input with no start delimiter is returned as the same string instance.
            if (!input.Contains(AnnotationConstants.GarletorSlashEncoded))
            {
                return input;
            }

            var sb = new StringBuilder();

            int position = 0;
            while (true)
            {
                int startsAt = input.IndexOf(AnnotationConstants.GarletorSlashEncoded, position, StringComparison.Ordinal);
                int endsAt = input.IndexOf(AnnotationConstants.SlashGarletorEncoded, position, StringComparison.Ordinal);
                // Both delimiters are searched from the same position; once either is missing the
                // loop stops, and the remainder, including any unpaired delimiter, is copied
                // verbatim below.
                if (startsAt == -1 || endsAt == -1)
                {
                    break;
                }

                if (startsAt > position)
                {
                    sb.Append(input.Substring(position, startsAt - position));
                }

                string innerText = input.Substring(
                    startsAt + AnnotationConstants.GarletorSlashEncoded.Length,
                    endsAt - (startsAt + AnnotationConstants.GarletorSlashEncoded.Length));
                string decodedText = AnnotationTranscoder.Decode(innerText);

                // End markers are encoded as "GARLETOR/-/id/GARLETOR", so the decoded inner text of an end
                // marker starts with "-/".
                bool isEndAnnotation = decodedText.StartsWith("-/");
                sb.Append(isEndAnnotation ? "</sig>" : "<sig id=\"" + decodedText + "\">");

                // For "a", a marker decoding to "p1", "b", then a marker decoding to "-/p1", the
                // output is a<sig id="p1">b</sig>.
                position = endsAt + AnnotationConstants.SlashGarletorEncoded.Length;
            }

            if (position < input.Length)
            {
                sb.Append(input.Substring(position, input.Length - position));
            }

            return sb.ToString();
        }
    }
}
