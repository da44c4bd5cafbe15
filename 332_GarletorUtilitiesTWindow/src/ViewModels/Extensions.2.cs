/*
 * Extension helpers for the view models: converting a search result's source or target segment
 * into a one-paragraph FlowDocument, reading a FlowDocument back as plain text, testing a string
 * for space or line-break content only, and turning a memory Uri into a path string.
 */
using log4net;
using Garletor.LanguagePlatform.TranslationMemory;
using System;
using System.Reflection;
using System.Windows.Documents;

namespace Garletor.Utilities.TWindow.ViewModels
{
    static class Extensions
    {
        /// <summary>
        /// Builds a FlowDocument holding a single paragraph with one run of the segment's plain
        /// text, taken from the source segment when isSource is true and otherwise from the target
        /// segment.
        /// </summary>
        public static FlowDocument ToFlowDocument(this SearchResult result, bool isSource)
        {
            Run run;
            if (isSource)
                run = new Run(result.MemoryTranslationUnit.SourceSegment.ToPlain());
            else
                run = new Run(result.MemoryTranslationUnit.TargetSegment.ToPlain());

            var paragraph = new Paragraph(run);

            return new FlowDocument(paragraph);
        }

        /// <summary>
        /// A null document yields an empty string, and so does any exception thrown while reading
        /// its text, after it is logged as a warning.
        /// </summary>
        public static string ToPlain(this FlowDocument document)
        {
            if (document == null)
                return string.Empty;

            try
            {
                var tr = new TextRange(document.ContentStart, document.ContentEnd);

                return tr.Text;
            }
            catch (Exception ex)
            {
                ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
                logger.Warn("ViewModels.Extensions.ToPlain", ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Only space, carriage return and line feed count here, so a tab makes the result false;
        /// an empty string returns true, and a null string throws when ToCharArray is called on it.
        /// </summary>
        public static bool IsWhitespace(this string str)
        {
            bool isWhitespace = true;
            foreach (char c in str.ToCharArray())
            {
                if (c == ' ' ||
                    c == '\r' ||
                    c == '\n')
                {
                    continue;
                }
                else
                {
                    isWhitespace = false;
                }
            }

            return isWhitespace;
        }

        /// <summary>
        /// Returns an empty string for null and for any Uri whose string starts with neither
        /// recognized prefix; otherwise it drops a fixed number of leading characters, 14 for the
        /// file form and 6 for the http form.
        /// </summary>
        public static string ToTMPath(this Uri uri)
        {
            if (uri == null)
                return string.Empty;

            string uriString = uri.ToString();

            if (uriString.StartsWith("sdltm.file"))
            {
                return uriString.Substring(14);
            }

            if (uriString.StartsWith("sdltm.http"))
            {
                return uriString.Substring(6);
            }

            return string.Empty;
        }
    }
}
