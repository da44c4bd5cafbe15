/*
 * Collects an alternate content block into one placeholder over two calls. The start tag saves its
 * markup and clears the shared symbol extension context, and other readers fill that context's
 * content and fallback while the block is read. The closing call then builds the placeholder and
 * clears the context again. The saved start tag is the only state kept between calls.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.SymbolExtensions
{
    /// <summary>
    /// A symbol extension (an alternate content whose choice requires the w16se namespace, as
    /// Word writes emoji) becomes one placeholder: its value is the text of the fallback (the
    /// character), its text equivalent the whole alternate content markup, which the writer puts
    /// back.
    /// </summary>
    internal class SymbolsAlternateContentConsumer
    {
        private readonly SymbolExtensionContext _symbolExtensionContext;
        private readonly DocxParserContext _docxParserContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly ExtendedDocxTextExtractorVisitor _textExtractorVisitor;
        /// <summary>
        /// Markup of the start tag, kept from the start call to the end call. Before any start it
        /// is null, which string concatenation treats as empty.
        /// </summary>
        private string _alternateContentStartTag;

        public SymbolsAlternateContentConsumer(SymbolExtensionContext symbolExtensionContext, DocxParserContext docxParserContext,
            GarletorFrameworkService garletorFrameworkService, ExtendedDocxTextExtractorVisitor textExtractorVisitor)
        {
            _symbolExtensionContext = symbolExtensionContext;
            _docxParserContext = docxParserContext;
            _garletorFrameworkService = garletorFrameworkService;
            _textExtractorVisitor = textExtractorVisitor;
        }

        public virtual void Consume(Entity entity)
        {
            if (entity.IsStartTag())
            {
                _alternateContentStartTag = entity.ToTagContent();
                _symbolExtensionContext.Content.Clear();
                _symbolExtensionContext.FallbackContent = null;
                return;
            }

            // With no fallback recorded the placeholder value is empty. Otherwise the visitor
            // pulls the text out of the fallback.
            var fallbackText = _symbolExtensionContext.FallbackContent == null
                ? string.Empty
                : _textExtractorVisitor.ExtractText(_symbolExtensionContext.FallbackContent);

            // The fallback text is escaped for XML before it goes into the placeholder tag, so
            // characters such as & or < keep the tag content well formed.
            var placeholder = _garletorFrameworkService.CreatePlaceholder(
                string.Format(SymbolExtensionConstants.PlaceholderTagContent, System.Security.SecurityElement.Escape(fallbackText)));
            placeholder.Properties.DisplayText = SymbolExtensionConstants.PlaceholderName;
            // Built from three parts in reading order: the saved start tag, the collected content
            // and this end tag.
            placeholder.Properties.TextEquivalent = _alternateContentStartTag + _symbolExtensionContext.Content + entity.ToTagContent();
            _docxParserContext.AddElementInCurrentContainer(placeholder);

            _symbolExtensionContext.Content.Clear();
            _symbolExtensionContext.FallbackContent = null;
        }
    }
}
