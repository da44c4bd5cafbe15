/*
 * Prepares embedded text for preview in three steps: zero-width character entities become the
 * characters themselves, the five XML-special characters are escaped, and encoded GARLETOR/ ...
 * /GARLETOR marker pairs are replaced with sig elements. The constructor encodes both markers once
 * with AnnotationTranscoder, so the markers can be found by ordinal search in the escaped text.
 * The same transcoder type decodes the text found between the markers. TransformEmbeddedContent is
 * the only entry point and always escapes before transforming, so the sig tags added afterwards
 * are not themselves escaped.
 */
using System.Text;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;

namespace Garletor.FileTypeSupport.Filters.Json.Preview
{
	internal class EmbeddedContentPreviewProcessor
	{
		/// <summary>
		/// Encoded form of the opening marker; TransformEncodedAnnotationToSigElements returns its
		/// input unchanged when this is absent.
		/// </summary>
		private readonly string _garletorSlashEncoded;
		private readonly string _slashGarletorEncoded;

		public EmbeddedContentPreviewProcessor()
		{
			var transcoder = new AnnotationTranscoder();
            _garletorSlashEncoded = transcoder.Encode("GARLETOR/");
            _slashGarletorEncoded = transcoder.Encode("/GARLETOR");
		}
		
        public string TransformEmbeddedContent(string content)
        {
	        var preProcessedContent = PreProcessContent(content);
	        return TransformEncodedAnnotationToSigElements(preProcessedContent);
        }

        private string PreProcessContent(string content)
        {
            var sb = new StringBuilder();

            // NOTE: PreviewCommon Plugin strips out all ZERO WIDTH characters but we want to preserve
            // these so replacing them with a ZERO WIDTH equivalent that is not stripped / replaced
            // by PreviewCommon Plugin
            content = content.Replace("&#8203;", "\u200B")
                .Replace("&#8204;", "\u200C")
                .Replace("&zwnj;", "\u200C")
                .Replace("&#8205;", "\u200D")
                .Replace("&zwj;", "\u200D");

            // Escaping comes after the entity replacement above: afterwards each '&' becomes
            // "&amp;", so "&#8203;" would turn into "&amp;#8203;" and no longer match.
            foreach (var ch in content)
            {
                switch (ch)
                {
                    case '&':
                        sb.Append("&amp;");
                        break;
                    case '<':
                        sb.Append("&lt;");
                        break;
                    case '>':
                        sb.Append("&gt;");
                        break;
                    case '\'':
                        sb.Append("&apos;");
                        break;
                    case '\"':
                        sb.Append("&quot;");
                        break;
                    default:
                        sb.Append(ch);
                        break;
                }
            }

            return sb.ToString();
        }        

        private string TransformEncodedAnnotationToSigElements(string input)
        {
            if (!input.Contains(_garletorSlashEncoded))
            {
                return input;
            }

            var transcoder = new AnnotationTranscoder();

            var transformedText = new StringBuilder();

            int index = 0;

            while (true)
            {
                // Both searches start at index, so after each pair the scan resumes just past the
                // last closing marker; once either marker is missing from there on, the loop stops
                // and the rest is copied verbatim.
                var openMarkerIndex = input.IndexOf(_garletorSlashEncoded, index, System.StringComparison.Ordinal);
                var closeMarkerIndex = input.IndexOf(_slashGarletorEncoded, index, System.StringComparison.Ordinal);

                if (openMarkerIndex == -1 || closeMarkerIndex == -1)
                {
                    break;
                }

                // Text before the opening marker is copied as is; when a marker sits right at
                // index, nothing is appended.
                if (openMarkerIndex > index)
                {
                    transformedText.Append(input.Substring(index, openMarkerIndex - index));
                }

                // The text between the markers is decoded to find the annotation; for example
                // GARLETOR/x/GARLETOR yields "x" and becomes <sig id="x">.
                var annotation =
                    transcoder.Decode(input.Substring(openMarkerIndex + _garletorSlashEncoded.Length,
                        closeMarkerIndex - (openMarkerIndex + _garletorSlashEncoded.Length)));

                // An annotation starting with "-/" ends a region and becomes a bare </sig>; any
                // other annotation opens one, with the decoded annotation as its id.
                var isClosingSignal = annotation.StartsWith("-/", System.StringComparison.Ordinal);
                transformedText.Append(isClosingSignal
                    ? "</sig>"
                    : $"<sig id=\"{annotation}\">");

                index = closeMarkerIndex + _slashGarletorEncoded.Length;
            }

            // Grab the remainder of the text.
            if (index < input.Length)
            {
                transformedText.Append(input.Substring(index, input.Length - index));
            }

            return transformedText.ToString();
        }
	}
}
