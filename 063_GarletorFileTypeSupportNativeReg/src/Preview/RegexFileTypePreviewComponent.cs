/*
 * Turns the output of the preview generator into an HTML page. The file is cut at each encoded
 * start delimiter, and each piece goes to the segment reference extractor, which tells whether it
 * opens or closes a marked segment. Text between markers is HTML-escaped, with its line breaks
 * made br elements. The stylesheet embedded in the assembly is copied into the head.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Native.RegEx.Preview.Helpers;

namespace Garletor.FileTypeSupport.Native.RegEx.Preview
{
    /// <summary>
    /// The HTML preview of the regular expression file type. Its generator writes the file with each segment between the
    /// markers of the bilingual annotator; <see cref="Transform"/> makes a page of it: the text escaped, line breaks as
    /// br elements, each marked segment in a sig element whose id is the segment's reference.
    /// </summary>
    internal class RegexFileTypePreviewComponent : AbstractFileTypePreviewComponent
    {
        internal const string Id = "RegexFileTypePreviewComponent";
        private const string PreviewFileCssResourceName = "Garletor.FileTypeSupport.Native.RegEx.Preview.WebResources.PreviewFile.css";
        private static readonly Regex LineBreak = new Regex(@"\r\n|\n|\r");

        public override string FileTypePreviewComponentId => Id;

        /// <summary>
        /// The same string as RegExFilterComponentBuilder.FileTypeDefinitionId.
        /// </summary>
        public override string ComponentBuilderId => "RegEx v 1.0.0.0";

        public override GeneratorId TargetGeneratorId => new GeneratorId("HtmlPreview");

        public override void Transform(string inputFilePath, string outputFilePath)
        {
            var extractor = new SegmentReferenceExtractor();
            var startDelimiter = new AnnotationTranscoder().Encode("GARLETOR/");
            // StringSplitOptions.None keeps empty pieces, so two markers in a row still give one
            // piece each.
            var pieces = File.ReadAllText(inputFilePath).Split(new[] { startDelimiter }, StringSplitOptions.None);

            var html = new StringBuilder();
            html.AppendLine("<html>");
            html.AppendLine("<head>");
            html.AppendLine("<meta charset=\"UTF-8\">");
            html.AppendLine("<style type=\"text/css\">");
            using (var reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(PreviewFileCssResourceName)))
            {
                html.AppendLine(reader.ReadToEnd());
            }
            html.AppendLine("</style>");
            html.AppendLine("</head>");
            html.Append("<body>");
            // The text before the first marker has no annotation to read.
            html.Append(ToHtml(pieces[0]));
            for (var i = 1; i < pieces.Length; i++)
            {
                // Split removed the delimiter, so it is put back for the extractor to recognise
                // the marker; remainingText is what follows the marker.
                if (extractor.TryExtractAnnotation(startDelimiter + pieces[i], out var reference, out var isEnd, out var remainingText))
                {
                    html.Append(isEnd ? "</sig>" : "<sig id=\"" + WebUtility.HtmlEncode(reference) + "\">");
                    html.Append(ToHtml(remainingText));
                }
                else
                {
                    // A piece the extractor does not read as a marker is written as plain escaped
                    // text.
                    html.Append(ToHtml(pieces[i]));
                }
            }
            html.AppendLine("</body>");
            html.AppendLine("</html>");
            // UTF-8 without a byte-order mark, matching the meta charset written above.
            File.WriteAllText(outputFilePath, html.ToString(), new UTF8Encoding(false));
        }

        /// <summary>
        /// Escaping before replacing keeps the inserted br elements from being escaped. \r\n is
        /// tried before \n and \r, so it becomes one br, not two.
        /// </summary>
        private static string ToHtml(string text) => LineBreak.Replace(WebUtility.HtmlEncode(text), "<br>");
    }
}
