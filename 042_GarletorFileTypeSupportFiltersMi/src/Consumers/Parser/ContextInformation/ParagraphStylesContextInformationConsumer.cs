/*
 * Turns a paragraph style reference into context. The style id from the "w:val" attribute is
 * looked up in StyleContext twice: once to check for numbering and once to get the style name. If
 * the style carries numbering, list-item context is added first, and then the style name is
 * recorded as context and structure information, so a numbered style yields both. References with
 * an empty value are skipped, and so are references met while DocxParserContext reports being
 * outside a paragraph.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Attribute = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Attribute;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ContextInformation
{
	internal class ParagraphStylesContextInformationConsumer : IContextInformationConsumer
    {
        readonly ContextInformationService _contextInformationService;
        readonly DocxParserContext _docxParserContext;
        readonly StyleContext _styleContext;

		public ParagraphStylesContextInformationConsumer(
            StyleContext styleContext,
            ContextInformationService contextInformationService,
            DocxParserContext docxParserContext)
		{
            _styleContext = styleContext;
            _contextInformationService = contextInformationService;
            _docxParserContext = docxParserContext;
		}

		public virtual void Consume(Entity entity)
        {
            Attribute attribute = entity.GetAttributeByName("w:val");
            if (attribute.IsEmpty() || _docxParserContext.IsOutsideParagaph)
            {
                return;
            }
            string styleId = attribute.Value;
            if (_styleContext.StyleContainsNumbering(styleId))
            {
                // This runs before the style name is recorded, so the list-item context is added
                // ahead of the style context for the same paragraph.
                _contextInformationService.ProcessContextInformationForListItem();
            }
            // The id is mapped to a name before recording, so the recorded context holds the style
            // name rather than the raw id.
            string styleName = _styleContext.GetStyleName(styleId);
            _contextInformationService.ProcessContextAndStructureInformationForParagraphStyles(styleName);
        }
	}
}
