/*
 * Renders a bilingual document as a standalone HTML preview page. SetOutputProperties creates the
 * file at the output path plus ".html" and writes the head, including its styles and scripts. Each
 * ProcessParagraphUnit call then appends one div holding a span per segment pair. FileComplete
 * writes the closing body and html tags and closes the stream. SetOutputProperties must therefore
 * run first, since it sets both the stream and the content restriction read for every segment. The
 * emitted spans call back into the hosting browser through window.external for selection,
 * highlight colour and the selected segment id.
 */
using System;
using System.Text;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Html
{
    class HtmlPreviewWriter : IBilingualWriter
    {
        /// <summary>
        /// Created in SetOutputProperties; every content handler method writes through it.
        /// </summary>
        private System.IO.StreamWriter _targetStreamWriter;
        private INativeOutputFileProperties _fileProperties;
        private string _outputFilePath;
        #region IBilingualWriter implementation
        public void Initialize(IDocumentProperties documentInfo)
        {
            return;
        }

        public void Complete()
        {
            _targetStreamWriter.Close();
        }

        public void SetFileProperties(IFileProperties fileInfo)
        {
            return;
        }

        public void SetOutputProperties(INativeOutputFileProperties properties)
        {
            // Kept so AddSpanText can read the content restriction for each segment.
            _fileProperties = properties;
            // For example, an output path of "report.docx" produces "report.docx.html"; the
            // side-by-side preview controller also appends ".html" to its target path when it
            // refreshes.
            _outputFilePath = properties.OutputFilePath + ".html";
            // File.Create overwrites any existing file with the same name.
            _targetStreamWriter = new System.IO.StreamWriter(System.IO.File.Create(_outputFilePath));
            // The head goes out before any paragraph, because the spans' mouse handlers call the
            // script functions it defines.
            string startTag = CreateHtmlStartTags();
            _targetStreamWriter.Write(startTag);
        }

        public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties,
            IOutputFileInfo proposedFileInfo)
        {
            return;
        }

        #endregion
        #region IBilingualContentHandler implementation
        public void FileComplete()
        {         
            _targetStreamWriter.Write("</body>\n");
            _targetStreamWriter.Write("</html>\n");
            _targetStreamWriter.Flush();
            _targetStreamWriter.Close();
        }

        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            var segmentPairs = paragraphUnit.SegmentPairs;
            // Each paragraph unit becomes one div, and each of its segment pairs becomes one span
            // inside that div.
            var outputText = new StringBuilder("<div>\n");
            foreach (var segmentPair in segmentPairs)
            {
                // The opening tag, the encoded text and the closing tag are appended in this order
                // to form one complete span.
                outputText.Append(BuildSpanElement(segmentPair, paragraphUnit.Properties.ParagraphUnitId.Id));
                outputText.Append(AddSpanText(segmentPair));
                outputText.Append("</span>\n");
            }

            outputText.Append("</div>\n");
            _targetStreamWriter.Write(outputText);
        }
        #endregion
        #region HTML builder functions
        /// <summary>
        /// Returns only the opening tag; ProcessParagraphUnit appends the text and the closing tag.
        /// </summary>
        private string BuildSpanElement(ISegmentPair segment, string paragraphUnitId)
        {
            // The same id goes into the span id, the jump name and the SelectSegment callback; the
            // script functions look spans up by "garletor_span_" plus this id.
            string id = paragraphUnitId + "_" + segment.Properties.Id.Id;
            // Replace fills all five placeholders. For paragraph unit "p7" and segment "3", the
            // span id becomes "garletor_span_p7_3". The garletor_OriginalBGColor attributes start
            // empty so the script can record the span's own background on the first hover.
            string spanElement =
                "<span id='garletor_span_{pusegid}' name=\"garletor_jump_{pusegid}\" garletor_OriginalBGColor='' garletor_OriginalBGColorSet='' onclick=\"window.external.SelectSegment('{pusegid}')\" onMouseOver=\"garletor_setStyle('garletor_span_{pusegid}')\" onMouseOut=\"garletor_getStyle('garletor_span_{pusegid}')\" >"
                    .Replace("{pusegid}", id);
            return spanElement;
        }

        private string AddSpanText(ISegmentPair segment)
        {
            var source = segment.Source.ToString();
            var target = segment.Target.ToString();
            // An empty or null target falls back to the source text, so untranslated segments
            // still show something.
            if (string.IsNullOrEmpty(target))
            {
                target = source.Clone() as string;
            }
            // A Source restriction shows the source text; otherwise the target, or its fallback,
            // is shown. HtmlEncode escapes characters such as < and &, so segment text cannot
            // break the markup.
            if (_fileProperties.ContentRestriction == ContentRestriction.Source)
            {
                return System.Net.WebUtility.HtmlEncode(source);
            }
            return System.Net.WebUtility.HtmlEncode(target);
        }
        #endregion

        #region Implementation of IDisposable
        public void Dispose()
        {
            // This only drops the reference; the stream is closed in FileComplete or Complete.
            _targetStreamWriter = null;
            GC.SuppressFinalize(this);
        }

        #endregion
        /// <summary>
        /// Yellow marks the active segment. garletor_setStyle records a span's original background
        /// once, then applies the host's HighlightColor unless the span is yellow.
        /// garletor_getStyle restores the recorded background unless that background is yellow.
        /// garletor_setActiveHighlight first clears the span named by
        /// window.external.SelectedSegmentId, then turns the new span yellow and stores yellow as
        /// its original colour, so later hovers leave it unchanged.
        /// </summary>
        private string CreateHtmlStartTags()
        {
            return "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\">\n<html>\n<head>\n" +
                   "<meta http-equiv=\"content-type\" content=\"text/html; charset=utf-8\">\n" +
                   "<title>Preview</title>\n" +
                   "<style type=\"text/css\">\n<!--\n" +
                   "body{color:black; font-size:10pt;font-family: @Arial Unicode MS;}\n" +
                   ".hidden{display:none;}\n" + ".visible{display:block;}\n" +
                   ".highlight{background-color:#B28FFF;cursor: hand;}\n" +
                   "//-->\n" + "</style>\n" +
                   "<script type=\"text/javascript\">\n" +
                   "<!--\n" +
                   "function garletor_setStyle(spanId) {\n" +
                   "var mySpan = document.getElementById(spanId);\n" +
                   "if (mySpan === null) {\n" +
                   "return;\n" +
                   "}\n" +
                   "if (mySpan.getAttribute('garletor_OriginalBGColorSet') != 'true') {\n" +
                   "mySpan.garletor_OriginalBGColorSet = 'true';\n" +
                   "if ((mySpan.style.backgroundColor != undefined)" +
                   " && (mySpan.style.backgroundColor != null)" +
                   " && (mySpan.style.backgroundColor != '')) {\n" +
                   "mySpan.setAttribute('garletor_OriginalBGColor', mySpan.style.backgroundColor);\n" +
                   "}\n" +
                   "}\n" +
                   "if (mySpan.style.backgroundColor != 'yellow') {\n" +
                   "mySpan.style.backgroundColor = window.external.HighlightColor;\n" +
                   "mySpan.style.cursor = \"hand\";\n" +
                   "}\n" +
                   "}\n" +
                   "function garletor_getStyle(spanId) {\n" +
                   "var mySpan = document.getElementById(spanId);\n" +
                   "if (mySpan === null) {\n" +
                   "return;\n" +
                   "}\n" +
                   "if (mySpan.getAttribute('garletor_OriginalBGColor') != 'yellow') {\n" +
                   "mySpan.style.backgroundColor = mySpan.getAttribute('garletor_OriginalBGColor');\n" +
                   "}\n" +
                   "mySpan.style.cursor = \"pointer\";\n" +
                   "}\n" +
                   "function garletor_setActiveHighlight(spanId) {\n" +
                   "garletor_clearActiveHighlight();\n" +
                   "var mySpan = document.getElementById(spanId);\n" +
                   "if (mySpan === null) {\n" +
                   "return;\n" +
                   "}\n" +
                   "mySpan.style.backgroundColor = \"yellow\";\n" +
                   "mySpan.setAttribute('garletor_OriginalBGColor', mySpan.style.backgroundColor);\n" +
                   "mySpan.garletor_OriginalBGColorSet = 'true';\n" +
                   "mySpan.style.cursor = \"hand\";\n" +
                   "}\n" +
                   "function garletor_clearActiveHighlight() {\n" +
                   "if (window.external.SelectedSegmentId != '') {\n" +
                   "var mySpan = document.getElementById(window.external.SelectedSegmentId);\n" +
                   "if (mySpan === null) {\n" +
                   "return;\n" +
                   "}\n" +
                   "mySpan.style.backgroundColor = '';\n" +
                   "mySpan.setAttribute('garletor_OriginalBGColor', mySpan.style.backgroundColor);\n" +
                   "mySpan.garletor_OriginalBGColorSet = 'false';\n" +
                   "}\n" +
                   "}\n" +
                   "//-->\n" +
                   "</script>\n" +
                   "</head>\n<body>\n";
        }
    }
}
