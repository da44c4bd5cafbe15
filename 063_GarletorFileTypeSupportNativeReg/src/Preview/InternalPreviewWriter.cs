/*
 * Writes the preview HTML while the native content stream is walked. StartOfInput opens the output
 * file and writes a head that inlines the embedded CSS and JavaScript resources. Text, tags and
 * placeholders are HTML-encoded and the file's line break sequence is turned into <br>, and each
 * segment is wrapped in a span whose id, name and onClick let InternalPreviewControl highlight it,
 * scroll to it and report clicks on it. EndOfInput closes body, html and the file. StartOfInput
 * must run before any content callback, because _previewWriter is created there.
 */
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;


namespace Garletor.FileTypeSupport.Native.RegEx.Preview
{
    public class InternalPreviewWriter : AbstractNativeFileWriter, INativeContentCycleAware
    {
        /// <summary>
        /// Manifest resource names; a name with no matching embedded resource gives a null stream,
        /// and the StreamReader constructor then throws.
        /// </summary>
        private const string PreviewHelperJsFilePath = "Garletor.FileTypeSupport.Native.RegEx.Preview.WebResources.PreviewHelper.js";
        private const string PreviewFileCssFilePath = "Garletor.FileTypeSupport.Native.RegEx.Preview.WebResources.PreviewFile.css";
        private const string LineBreakTypeMetadataKey = "LineBreakType";

        private StreamWriter _previewWriter;

        /// <summary>
        /// Default line break, replaced by the source file's "LineBreakType" metadata when present.
        /// </summary>
        private string _lineBreakType = "\r\n";
        /// <summary>
        /// Prefixes every segment id until the next ParagraphUnitStart, so each ParagraphUnitStart
        /// must come before its segments.
        /// </summary>
        private string _paragraphUnitId = string.Empty;

        public void SetFileProperties(IFileProperties properties)
        {
            // this information is present in IPersistentFileConversionProperties of original source file
            var persistentConversionProperties =
                properties.FileConversionProperties;

            // Without the key, the default "\r\n" stays in force.
            if (persistentConversionProperties.MetaDataContainsKey(LineBreakTypeMetadataKey))
            {
                _lineBreakType = persistentConversionProperties.GetMetaData(LineBreakTypeMetadataKey);
            }
        }

        public void StartOfInput()
        {
            // StreamWriter(path) overwrites any existing file and writes UTF-8, which matches the
            // meta charset in the header.
            _previewWriter = new StreamWriter(OutputProperties.OutputFilePath);
            string htmlHeader = ConstructHtmlHeader();
            _previewWriter.Write(htmlHeader);
        }

        public override void Text(ITextProperties textInfo)
        {
            // Encoding runs before line breaks are replaced, so the inserted <br> stays markup;
            // "a<b\r\nc" becomes "a&lt;b<br>c".
            string encodedText = WebUtility.HtmlEncode(textInfo.Text);
            string convertedString = TransformNewLineToBRTag(encodedText);
            _previewWriter.Write(convertedString);
        }

        public override void ParagraphUnitStart(IParagraphUnitProperties properties)
        {
            _paragraphUnitId = properties.ParagraphUnitId.Id;
        }

        public override void SegmentStart(ISegmentPairProperties properties)
        {
            var segmentId = properties.Id.Id;

            // For example, paragraph "7" with segment "2" gives "7_2", span id "garletor_span_7_2"
            // and name "garletor_jump_7_2". InternalPreviewControl rebuilds these names and splits
            // the id at the first underscore.
            var elementIdReference = _paragraphUnitId + "_" + segmentId;

            var tagNameToHighlight = "garletor_span_" + elementIdReference;
            var activeElementTagName = "garletor_jump_" + elementIdReference;

            var segmentTag = new StringBuilder();
            segmentTag.Append("<span id=\"" + tagNameToHighlight + "\" ");
            segmentTag.Append("name=\"" + activeElementTagName + "\" ");
            // A click passes the raw "7_2" id to InternalPreviewControl.SelectSegment through
            // window.external.
            segmentTag.Append("onClick=\"window.external.SelectSegment('" + elementIdReference + "')\">");

            _previewWriter.Write(segmentTag.ToString());
        }

        public override void SegmentEnd()
        {
            // Closes the span opened in SegmentStart, so segment starts and ends must come in
            // pairs.
            _previewWriter.Write("</span>");
        }

        public override void InlineStartTag(IStartTagProperties tagInfo)
        {
            // Tag content is encoded, so it shows as visible text and not as markup.
            string encodedText = WebUtility.HtmlEncode(tagInfo.TagContent);
            _previewWriter.Write(encodedText);
        }

        public override void InlineEndTag(IEndTagProperties tagInfo)
        {
            string encodedText = WebUtility.HtmlEncode(tagInfo.TagContent);
            _previewWriter.Write(encodedText);
        }

        public override void StructureTag(IStructureTagProperties tagInfo)
        {
            // Empty content and the contents "^" and "$" write nothing.
            if (tagInfo.TagContent == string.Empty || tagInfo.TagContent == "^" || tagInfo.TagContent == "$")
            {
                return;
            }

            string encodedText = WebUtility.HtmlEncode(tagInfo.TagContent);
            string convertedString = TransformNewLineToBRTag(encodedText);
            _previewWriter.Write(convertedString);
        }

        public override void InlinePlaceholderTag(IPlaceholderTagProperties tagInfo)
        {
            // RegExHelper converts the placeholder first; its result is then encoded and its line
            // breaks turned into <br>, like plain text.
            string convertedString = RegExHelper.ProcessInlinePlaceholderTagForWriting(tagInfo, _lineBreakType);
            string encodedText = WebUtility.HtmlEncode(convertedString);
            string result = TransformNewLineToBRTag(encodedText);
            _previewWriter.Write(result);
        }

        public void EndOfInput()
        {
            // Close flushes and releases the file, so no callback may write after EndOfInput.
            _previewWriter.WriteLine();
            _previewWriter.WriteLine("</body>");
            _previewWriter.WriteLine("</html>");
            _previewWriter.Close();
        }

        private string TransformNewLineToBRTag(string input)
        {
            // Only the exact sequence is replaced; with "\r\n" a lone "\n" stays and the browser
            // renders it as whitespace.
            return input.Replace(_lineBreakType, "<br>");
        }

        private string ConstructHtmlHeader()
        {
            var htmlHeader = new StringBuilder();

            htmlHeader.AppendLine("<html>");
            htmlHeader.AppendLine("<head>");
            htmlHeader.AppendLine("<meta charset=\"UTF-8\">");
            htmlHeader.AppendLine(GetPreviewCssFromFile());
            htmlHeader.AppendLine(GetPreviewJSFromFile());
            htmlHeader.AppendLine("</head>");
            htmlHeader.AppendLine("<body>");

            return htmlHeader.ToString();
        }

        private string GetPreviewCssFromFile()
        {
            var htmlResult = new StringBuilder();

            using (StreamReader sr = new StreamReader(GetStreamForFileInAssembly(PreviewFileCssFilePath)))
            {
                htmlResult.AppendLine("<style type=\"text/css\">");
                htmlResult.AppendLine(sr.ReadToEnd());
                htmlResult.AppendLine("</style>");
                htmlResult.AppendLine();
            }

            return htmlResult.ToString();
        }

        private string GetPreviewJSFromFile()
        {
            var htmlResult = new StringBuilder();

            // The script is inlined into the head, so the page carries its functions with it and
            // needs no separate file.
            using (StreamReader sr = new StreamReader(GetStreamForFileInAssembly(PreviewHelperJsFilePath)))
            {
                htmlResult.AppendLine("<script type='text/javascript' language='javascript'>");
                htmlResult.AppendLine(sr.ReadToEnd());
                htmlResult.AppendLine("</script>");
                htmlResult.AppendLine();
            }

            return htmlResult.ToString();
        }

        private static Stream GetStreamForFileInAssembly(string filePath)
        {
            var assembly = Assembly.GetExecutingAssembly();
            return assembly.GetManifestResourceStream(filePath);
        }
    }
}
