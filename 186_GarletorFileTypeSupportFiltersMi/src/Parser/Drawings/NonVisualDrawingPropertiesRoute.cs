/*
 * Copies the attributes of a cNvPr tag into the shared DrawingContext, which the other routes of
 * the same drawing also fill. The illustration built from that context then has its id, its name,
 * its hidden flag and, only when the common settings ask for it, its alternative text. The name
 * and the alternative text go through the text conversion service for attribute values before they
 * are stored. The id and the hidden value are stored as read.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    /// <summary>
    /// Reads the non-visual drawing properties (p:cNvPr) of the illustration being read: its id,
    /// name, whether it is hidden, and its alternative text with where that stands in the part.
    /// </summary>
    internal class NonVisualDrawingPropertiesRoute : IRoute<Entity>
    {
        private readonly PowerPointParserContext _powerPointParserContext;
        private readonly DrawingContext _drawingContext;
        private readonly PptxTextConversionService _textConversionService;

        public NonVisualDrawingPropertiesRoute(PowerPointParserContext powerPointParserContext, DrawingContext drawingContext,
            PptxTextConversionService textConversionService)
        {
            _powerPointParserContext = powerPointParserContext;
            _drawingContext = drawingContext;
            _textConversionService = textConversionService;
        }

        public bool CanHandle(Entity entity)
        {
            // Both a start tag and a self-closing tag are accepted, because either form can carry
            // the attributes; an end tag is ignored.
            return entity.LocalNameIs("cNvPr") && entity.IsStartOrEmptyTag();
        }

        public void Handle(Entity entity)
        {
            _drawingContext.SetId(entity.GetAttributeByLocalName("id").Value);
            // A missing name attribute is replaced by an empty string before conversion, so the
            // converter is never given null.
            _drawingContext.SetName(_textConversionService.ConvertForwardForAttributeValue(entity.GetAttributeByLocalName("name").Value ?? string.Empty));
            var hidden = entity.GetAttributeByLocalName("hidden").Value;
            // Only "1" and "true" mark the shape hidden; "0", "false", any other value or a
            // missing attribute leave it visible.
            _drawingContext.SetHidden(hidden == "1" || hidden == "true");

            // When alternative text is not wanted, none of title, description or position is set
            // here.
            if (!_powerPointParserContext.Settings.CommonSettings.ExtractAlternativeText)
            {
                return;
            }

            var title = entity.GetAttributeByLocalName("title").Value;
            var description = entity.GetAttributeByLocalName("descr").Value;
            // An empty or absent title is not stored; the description below follows the same rule
            // on its own.
            if (!string.IsNullOrEmpty(title))
            {
                _drawingContext.SetAlternativeTextTitle(_textConversionService.ConvertForwardForAttributeValue(title));
            }

            if (!string.IsNullOrEmpty(description))
            {
                _drawingContext.SetAlternativeTextDescription(_textConversionService.ConvertForwardForAttributeValue(description));
            }

            // The position is recorded whenever extraction is on, even if both title and
            // description were empty.
            _drawingContext.SetAlternativeTextPosition(entity.Position);
        }
    }
}
