using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.PO.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities;

namespace Garletor.FileTypeSupport.Filters.PO.Preview
{
    /// <summary>
    /// Class that defines the fields in the  po file format for an unbilingual file.
    /// </summary>
    internal class PreviewContainerPropertiesFieldMerger : AbstractContainerPropertiesFieldMerger
    {
        private const string Quotes = "\"";

        private readonly AnnotationHelpers _annotationHelpers = new AnnotationHelpers();

        /// <summary>
        /// List of tuples of translated segments and their segment pair id.
        /// </summary>
        public List<System.Tuple<string, string>> TargetAndSegmentPairId { get; set; }

        /// <summary>
        /// Gets or sets the paragraph unit containing the text.
        /// </summary>
        /// <value>
        /// The paragraph unit.
        /// </value>       
        public IParagraphUnit ParagraphUnit { get; set; }

        /// <summary>
        /// List of tuples of all segments(plural or singular) and their segment pair id. 
        /// </summary>
        public List<System.Tuple<string, string>> PluralsAndOriginalSegmentPairIdMap { get; set; }

        /// <summary>
        /// Called when the first word in the field is encountered.
        /// e.g markup for field.
        /// </summary>
        protected override string HandleFieldInitialization()
        {
            return "<div>";
        }

        /// <summary>
        /// Called when msgstr is encountered.
        /// </summary>
        /// <returns>The markup for msgstr.</returns>
        protected override string HandleMsgstr()
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.Append("<div>");
            stringBuilder.Append(GetPoHtmlTagWithTranslation());
            stringBuilder.Append("</div>");
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Called when msgid_plural is encountered.
        /// </summary>
        /// <param name="line">The current line.</param>
        /// <returns>The markup for msgid_plural.</returns>
        protected override string HandleMsgidPlural(string line) 
        {
            return CreatePOHtmlTag (line, "msgid_plural");
        }

        /// <summary>
        /// Called when msgid is encountered.
        /// </summary>
        /// <param name="line">The current line.</param>
        /// <returns>The markup for msgid.</returns>
        protected override string HandleMsgid(string line)
        {
            return CreatePOHtmlTag (line, "msgid"); 
        }

        /// <summary>
        /// Called when msgctxt is encountered.
        /// </summary>
        /// <param name="line">The current line.</param>
        /// <returns>The markup for msgctxt.</returns>
        protected override string HandleMsgctxt(string line)
        {
            return CreatePOHtmlTag (line, "msgctxt");
        }

        /// <summary>
        /// Called when n-plural field is encountered. Gets all the indexed target strings from the Tuple
        /// and adds the markup around it.
        /// </summary>
        protected override string HandleTargetPlurals()
        {
            var stringBuilder = new StringBuilder();
            for (int i = 0; i < PluralsAndOriginalSegmentPairIdMap.Count; i++ )
            {
                string segment;
                // Item1 carries the encoded annotation; the helper returns the id and passes back
                // the bare segment text for display.
                string annotatedId = _annotationHelpers.ExtractSegmentId(PluralsAndOriginalSegmentPairIdMap[i].Item1, out segment);
                var tag = new POHtmlTag("<span>", segment, "</span>");
                string htmlWithEscapedCharacters = tag.FormatForHtml();
                // The index shown comes from the list position, e.g. the third entry is labelled
                // msgstr[2].
                string indexMarkup = HtmlUtils.Highlight(string.Format("msgstr[{0}]", i));
                // The sig element keeps the segment id in the HTML so the preview can locate each
                // plural translation.
                string segmentMarkup = indexMarkup + " <sig id=\"" + annotatedId + "\">" + htmlWithEscapedCharacters + "</sig>";
                stringBuilder.Append(segmentMarkup + "<br/>");
               
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// check if the line contains the fuzzy flag.
        /// </summary>
        protected override bool IsFuzzyLine(string line)
        {
            // This is a plain substring test, so any line containing "fuzzy" counts, not just flag
            // lines.
            return line.Contains("fuzzy");
        }

        /// <summary>
        /// Called when the fuzzy flag is encountered.
        /// </summary>
        /// <returns> The line with markup for fuzzy translation status.</returns>
        protected override string HandleFuzzySegment(string line, string fuzzyFlag)
        {
            return  TranslationStatus(line, fuzzyFlag);
        }

        /// <summary>
        /// Called when the default state of the field processor is backslash character.
        /// Implements the markup for an unknown line.
        /// </summary>
        protected override string HandleBackslashDefaultStage(string line)
        {
            return HtmlUtils.EscapeHtml(line) + LineBreak;
        }

        /// <summary>
        /// Called when the state of the field processor is backslash character.
        /// Implements the markup for a target.
        /// </summary>
        protected override string HandleBackslash(string line)
        {
            var stringBuilder = new StringBuilder();
            var tag = new POHtmlTag("<span>", line.Trim(), "</span>");

            stringBuilder.Append(tag.FormatForHtml() + "<br/>");
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Called for lines other than defined in the po file format specification.
        /// Adds markup around the unknown line.
        /// </summary>
        protected override string HandleOtherTypesOfLines(string line)
        {
            string classType = "structure";
            // Only "#." and "# " lines are classed as comments; other lines, such as "#:" or "#,",
            // are shown as structure.
            if (line.StartsWith("#.", System.StringComparison.Ordinal) || line.StartsWith("# ", System.StringComparison.Ordinal))
            {
                classType = "comment";
            }
            // Passing false keeps the line's own quotes and adds no highlighted ones.
            return new POHtmlTag("<div class=\"" + classType + "\">", line, "</div>").FormatForHtml(false);
        }

        /// <summary>
        /// Called when no new elements of a field are found.
        /// e.g markup for field ending.
        /// </summary>
        protected override string HandleFieldEnding()
        {
            return "</div>";
        }

        private static string CreatePOHtmlTag (string line, string keyword)
        {
            // Replace removes every occurrence of the keyword, including any inside the quoted
            // value, not just the leading one.
            string keywordLine = line.Replace (keyword, "").Trim ();
            var tag = new POHtmlTag ("<div>", keywordLine, "</div>", keyword);
            return tag.FormatForHtml ();
        }

        private string GetPoHtmlTagWithTranslation()
        {
            string defaultValue = HtmlUtils.Highlight(Quotes) + HtmlUtils.Highlight(Quotes);
            string msgstr = HtmlUtils.Highlight("msgstr ");
            // With no translation available, an empty highlighted "" is shown.
            if (TargetAndSegmentPairId == null)
            {
                return msgstr + defaultValue;
            }

            // For a multi-line entry the header line shows msgstr "" and the content starts on the
            // next line, as in the gettext layout.
            msgstr = IsSingleLine ? msgstr : msgstr + defaultValue + "</br>";
            var targetStringBuilder = new StringBuilder();
            for (int i = 0; i < TargetAndSegmentPairId.Count; i++)
            {
                // Only the first part gets an opening quote and only the last a closing quote; a
                // single part gets both.
                targetStringBuilder.Append(FormatTargetStringWithQuotes(TargetAndSegmentPairId[i].Item1, (i == 0), i == (TargetAndSegmentPairId.Count - 1)));
            }
            return string.Format("{0}{1}", msgstr, targetStringBuilder);
        }

        private string FormatTargetStringWithQuotes(string targetString, bool needsQuoteAtStart, bool needsQuoteAtEnd)
        {
            string targetSegment;
            string annotatedId = _annotationHelpers.ExtractSegmentId(targetString, out targetSegment);
            // Each line break in the target ends the quoted line and starts a new one, e.g. "a" +
            // LineBreak + "b" is shown as "a"<br/>"b".
            var lines = targetSegment.Split(new[] { LineBreak }, System.StringSplitOptions.None);
            var escapedLines = lines.Select(l => new POHtmlTag("<span>", l, "</span>")).Select(l => l.FormatForHtml(false));
            string separator = HtmlUtils.Highlight(Quotes) + "<br/>" + HtmlUtils.Highlight(Quotes);
            string escapedAndCombined = string.Join(separator, escapedLines);
            var resultWithQuotes = GetResultWithQuotes(needsQuoteAtStart, needsQuoteAtEnd, escapedAndCombined);
            
            return "<sig id=\"" + annotatedId + "\">" + resultWithQuotes + "</sig>";
        }

        private static string GetResultWithQuotes(bool needsQuoteAtStart, bool needsQuoteAtEnd, string separatedFormattedLines)
        {
            string resultWithQuotes;
            if (needsQuoteAtStart && needsQuoteAtEnd)
            {
                resultWithQuotes = HtmlUtils.Highlight(Quotes) + separatedFormattedLines + HtmlUtils.Highlight(Quotes);
            }
            else if (needsQuoteAtStart)
            {
                resultWithQuotes = HtmlUtils.Highlight(Quotes) + separatedFormattedLines;
            }
            else if (needsQuoteAtEnd)
            {
                resultWithQuotes = separatedFormattedLines + HtmlUtils.Highlight(Quotes);
            }
            else
            {
                // With neither quote flag set, a null string is shown as empty.
                resultWithQuotes = separatedFormattedLines ?? "";
            }
            return resultWithQuotes;
        }

        private string TranslationStatus(string originalLine, string fuzzyFlag)
        {
            // A non-empty fuzzyFlag replaces the original line with "#, " plus the flag, e.g. "#,
            // fuzzy".
            string lineToUse = !string.IsNullOrEmpty(fuzzyFlag) ? ("#, " + fuzzyFlag) : originalLine;
            var tag = new POHtmlTag("<div class=\"metainfo\">", lineToUse, "</div>");
            return tag.FormatForHtml(false);
        }
    }
}
