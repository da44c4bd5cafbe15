/*
 * Records the paragraph's style id from w:val. When that style carries a numbering id, it asks the
 * numbering service for the paragraph unit that holds the number's text and queues it. The service
 * reads the list id and level from the numbering parser context rather than from arguments. For
 * that reason they are set just before the call and cleared right after it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Numbering;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Formatting
{
    /// <summary>
    /// Keeps the style of the paragraph being read. A style with numbering makes the paragraph a
    /// list item: the text of its number is offered as the paragraph's numbering is (once for each
    /// list and level).
    /// </summary>
    internal class ParagraphStyleConsumer
    {
        private readonly StyleContext _styleContext;
        private readonly DocxParserContext _docxParserContext;
        private readonly NumberingContentService _numberingContentService;
        private readonly NumberingParserContext _numberingParserContext;

        public ParagraphStyleConsumer(StyleContext styleContext, DocxParserContext docxParserContext, NumberingContentService numberingContentService,
            NumberingParserContext numberingParserContext)
        {
            _styleContext = styleContext;
            _docxParserContext = docxParserContext;
            _numberingContentService = numberingContentService;
            _numberingParserContext = numberingParserContext;
        }

        public virtual void Consume(Entity entity)
        {
            if (entity.IsEndTag())
            {
                return;
            }

            var styleId = entity.GetAttributeValue("w:val");
            if (string.IsNullOrEmpty(styleId))
            {
                return;
            }

            // The id is stored even when the style turns out to be unknown. The paragraph-end
            // handling later reads it to look up the style's name.
            _docxParserContext.ParagraphStyleId = styleId;
            var style = _styleContext.GetStyle(styleId);
            // Unknown styles, and styles without a numbering id, stop here and leave the numbering
            // context untouched.
            if (style == null || string.IsNullOrEmpty(style.NumId))
            {
                return;
            }

            // These two properties are the service's input for CreateParagraphUnit, so they must
            // be set before the call.
            _numberingParserContext.NumIdProperty = style.NumId;
            _numberingParserContext.IndentationLevelProperty = style.IndentationLevel;
            var numbering = _numberingContentService.CreateParagraphUnit();
            // A result whose ParagraphUnit is null is not queued, so only results that actually
            // produced a paragraph unit reach the numbering content list.
            if (numbering.ParagraphUnit != null)
            {
                _numberingParserContext.ParagraphUnitsForNumberingContent.Add(numbering);
            }

            // Cleared after the call, so the style's list id and level are not left behind for
            // whatever reads these properties next.
            _numberingParserContext.NumIdProperty = null;
            _numberingParserContext.IndentationLevelProperty = null;
        }
    }
}
