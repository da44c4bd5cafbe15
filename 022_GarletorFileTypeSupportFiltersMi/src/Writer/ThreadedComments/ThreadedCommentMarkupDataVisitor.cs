/*
 * Turns a translated comment paragraph into a string of XML text elements in the threaded comments
 * namespace. BuildCommentTextContent builds a fresh MarkupWriter over a StringWriter, using the
 * namespace map that ThreadedCommentNamespacesRoute stored in the shared writer context. It then
 * writes the extracted paragraph text. Placeholder tags that are visited write their own elements,
 * either a quick insert's metadata value or the converter's text. Each piece becomes one text
 * element, and it gets xml:space="preserve" when it has XML whitespace that trimming would remove.
 */
using System.Collections.Generic;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.QuickTags;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Markup;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.ThreadedComments
{
    internal class ThreadedCommentMarkupDataVisitor : CommonTextExtractorVisitor
    {
        private readonly MarkupWriterContext _markupWriterContext;
        /// <summary>
        /// Shared context whose XmlNamespaceMap must already be set, by the namespaces route,
        /// before BuildCommentTextContent runs.
        /// </summary>
        private readonly ThreadedCommentWriterContext _threadedCommentWriterContext;
        private readonly XlsxTextConversionService _xlsxTextConversionService;
        /// <summary>
        /// Holds the writer for the current call only; each BuildCommentTextContent call replaces
        /// it, so calls on one instance must not overlap.
        /// </summary>
        private MarkupWriter _markupWriter;
        /// <summary>
        /// Used by the plain text element path (WriteStartTag/WriteEndTag); the next field serves
        /// the xml:space path, and both are set from the same map.
        /// </summary>
        private string _spreadSheetMLNamespace;
        private string _spreadsheetMLNamespace;
        private readonly TextToAbstractMarkupDataConverter _textToAbstractMarkupDataConverter;
        private readonly QuickTagMetadataRepository _quickTagMetadataRepository;
        private readonly IQuickInsertDefinitionsManager _quickInsertDefinitionsManager;

        public ThreadedCommentMarkupDataVisitor(MarkupWriterContext markupWriterContext,
            ThreadedCommentWriterContext threadedCommentWriterContext,
            XlsxTextConversionService xlsxTextConversionService,
            TextToAbstractMarkupDataConverter textToAbstractMarkupDataConverter,
            QuickTagMetadataRepository quickTagMetadataRepository,
            IQuickInsertDefinitionsManager quickInsertDefinitionsManager)
        {
            _markupWriterContext = markupWriterContext;
            _threadedCommentWriterContext = threadedCommentWriterContext;
            _xlsxTextConversionService = xlsxTextConversionService;
            _textToAbstractMarkupDataConverter = textToAbstractMarkupDataConverter;
            _quickTagMetadataRepository = quickTagMetadataRepository;
            _quickInsertDefinitionsManager = quickInsertDefinitionsManager;
        }

        /// <summary>
        /// Returns only what was written during this call, because the StringWriter is new each
        /// time.
        /// </summary>
        public string BuildCommentTextContent(IParagraph paragraph)
        {
            var stringWriter = new StringWriter();
            // This writer and namespace are replaced by Prepare just below; the text elements go
            // in the threaded comments namespace, as the part's other elements do.
            _markupWriter = new MarkupWriter(stringWriter, _threadedCommentWriterContext.XmlNamespaceMap);
            _spreadSheetMLNamespace = _markupWriter.GetSpreadsheetThreadedCommentsNamespace();

            Prepare(stringWriter);
            var text = ExtractText(paragraph);
            // Write does no emptiness check, so an empty extracted text still produces an empty
            // text element.
            Write(text);

            return stringWriter.GetStringBuilder().ToString();
        }

        private void Prepare(StringWriter stringWriter)
        {
            _markupWriter =
                new MarkupWriter(stringWriter, _threadedCommentWriterContext.XmlNamespaceMap);
            _spreadsheetMLNamespace = _markupWriter.GetSpreadsheetThreadedCommentsNamespace();
        }

        public override void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            // A tag whose id parses as a quick insert with stored metadata is written as that
            // metadata's value; any other tag falls back to the converter's text for the tag.
            var text = IsQuickInsert(tag.TagProperties, out var quickTagMetadata) ? quickTagMetadata.Value : _textToAbstractMarkupDataConverter.ExtractText(tag);
            // Tags that produce null or empty text are skipped, so they add no empty element.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            Write(text);
        }

        /// <summary>
        /// Writes a text node's raw property text through the same whitespace check as extracted
        /// text.
        /// </summary>
        public void WriteText(IText text)
        {
            var content = text.Properties.Text;
            Write(content);
        }

        private void Write(string content)
        {
            // Whitespace is detected by comparing lengths. For example, if a 4-character " abc"
            // trims to "abc" (3 < 4), the preserve form is used so readers keep the leading space.
            var hasXmlWhitespace = content.TrimXmlWhitespaces().Length < content.Length;
            if (hasXmlWhitespace)
            {
                WriteWhitespace(content);
                return;
            }
            WriteText(content);
        }

        private void WriteText(string content)
        {
            WriteStartTag("text");
            WriteTextContent(content);
            WriteEndTag("text");
        }

        private void WriteWhitespace(string content)
        {
            StartTag("text", XmlSpacePreserveAttribute());
            WriteTextContent(content);
            EndTag("text");
        }

        private void WriteTextContent(string content)
        {
            // The string passed through ConvertBackward is what gets written; the raw content
            // never reaches the writer.
            var contentWithXmlEncodedLinefeeds = _xlsxTextConversionService.ConvertBackward(content);
            _markupWriter.Write(contentWithXmlEncodedLinefeeds);
        }

        private void WriteStartTag(string localName)
        {
            _markupWriter.WriteStartTag(localName, _spreadSheetMLNamespace);
        }

        private void WriteEndTag(string localName)
        {
            _markupWriter.WriteEndTag(localName, _spreadSheetMLNamespace);
        }

        private void StartTag(string localName, params Attribute[] attributes)
        {
            _markupWriter.WriteStartTag(localName, _spreadsheetMLNamespace, attributes);
        }

        private void EndTag(string localName)
        {
            _markupWriter.WriteEndTag(localName, _spreadsheetMLNamespace);
        }

        private static Attribute XmlSpacePreserveAttribute()
        {
            // Written with the reserved xml prefix so the element's whitespace is kept on read.
            return new Attribute("xml", "space", "preserve");
        }

        private bool IsQuickInsert(IAbstractTagProperties tagProperties, out KeyValuePair<string, string> metadata)
        {
            // Metadata stays default when the id does not parse; the && stops before the
            // repository lookup in that case.
            metadata = default;
            return _quickInsertDefinitionsManager.TryParseQuickInsertId(tagProperties.TagId.Id, out var id) &&
                   _quickTagMetadataRepository.TryGetMetadataForQuickInsertId(id, out metadata);
        }
    }
}
