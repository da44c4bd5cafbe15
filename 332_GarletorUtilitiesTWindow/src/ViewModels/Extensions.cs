using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Documents;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.Utilities.TWindow.ViewModels
{
    /// <summary>
    ///     Extensions for some custom made classes.
    /// </summary>
    internal static class Extensions
    {
        /// <summary>
        ///     Transforms result to FlowDocument.
        /// </summary>
        /// <param name="result"> Match in question. </param>
        /// <param name="isSource"> Check if its source or target.</param>
        /// <returns> Equivalent FlowDocument representation for given search result. </returns>
        public static FlowDocument ToFlowDocument(this SearchResult result, bool isSource)
        {
            Run run;

            // isSource picks the unit's source segment, otherwise the target segment. The document
            // holds one paragraph with a single run made from that segment's ToPlain text.
            if (isSource)
            {
                run = new Run(result.MemoryTranslationUnit.SourceSegment.ToPlain());
            }
            else
            {
                run = new Run(result.MemoryTranslationUnit.TargetSegment.ToPlain());
            }

            var paragraph = new Paragraph(run);
            return new FlowDocument(paragraph);
        }

        /// <summary>
        ///     Transforms FlowDocument to plain string.
        /// </summary>
        /// <param name="document"> Document in question. </param>
        /// <returns> Document as plain string. </returns>
        public static string ToPlain(this FlowDocument document)
        {
            // A null document and a failing read both give an empty string, so callers cannot tell
            // them apart.
            if (document == null)
            {
                return string.Empty;
            }

            try
            {
                var range = new TextRange(document.ContentStart, document.ContentEnd);
                return range.Text;
            }
            catch (Exception e)
            {
                var log4 = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
                log4.Warn(
                    "ViewModels.Extensions.ToPlain",
                    e);

                return string.Empty;
            }
        }

        /// <summary>
        ///     Transforms FlowDocument to a segment of the given culture holding its plain text.
        /// </summary>
        public static Segment ToSegment(this FlowDocument document, CultureInfo culture)
        {
            var segment = new Segment(culture);
            segment.Add(document.ToPlain());
            return segment;
        }

        /// <summary>
        ///     Drops the white space at the start and end of the unit's source and target segments, so that a
        ///     pasted line break or space does not become part of the stored text.
        /// </summary>
        public static void Trim(this TranslationUnit unit)
        {
            Trim(unit.SourceSegment);
            Trim(unit.TargetSegment);
        }

        private static void Trim(Segment segment)
        {
            if (segment == null)
            {
                return;
            }

            var first = segment.Elements.FirstOrDefault() as Text;
            if (first != null)
            {
                first.Value = first.Value?.TrimStart();
            }

            var last = segment.Elements.LastOrDefault() as Text;
            if (last != null)
            {
                last.Value = last.Value?.TrimEnd();
            }

            segment.Elements.RemoveAll(element => element is Text && string.IsNullOrEmpty(((Text)element).Value));
            segment.Tokens = null;
        }

        /// <summary>
        ///     The field definitions of several memories as one set for the filter parser: where memories define
        ///     a field of the same name, the first definition is kept.
        /// </summary>
        public static FieldDefinitions ToFieldDefinitions(this FieldDefinitionCollection definitions)
        {
            var fields = new FieldDefinitions();
            foreach (var definition in definitions)
            {
                if (!fields.Exists(definition.Name))
                {
                    fields.Add(definition);
                }
            }

            return fields;
        }

        /// <summary>
        /// Only space, CR and LF count, so a tab makes the result false. An empty string gives
        /// true, and a null one throws.
        /// </summary>
        public static bool IsWhitespace(this string str)
        {
            var isWhitespace = true;

            var chars = str.ToCharArray();

            foreach (var ch in chars)
            {
                if (ch != ' ' && ch != '\r' && ch != '\n')
                {
                    isWhitespace = false;
                }
            }

            return isWhitespace;
        }

        public static string ToTMPath(this Uri uri)
        {
            if (uri == null)
            {
                return string.Empty;
            }

            var uriString = uri.ToString();

            if (uriString.StartsWith("sdltm.file"))
            {
                return uriString.Substring(14);
            }
            // Drops only the leading "sdltm.", keeping the http address. Any other scheme yields
            // an empty string.
            if (uriString.StartsWith("sdltm.http"))
            {
                return uriString.Substring(6);
            }
            return string.Empty;
        }
    }
}
