/*
 * Copies the name and alternative text of a diagram point's non-visual drawing properties onto the
 * most recently added diagram point. Start tags always proceed. An end tag is handled only when
 * hidden text is set to be extracted for translation. The name is taken only from non-end tags.
 * Title, description and entity position are filled once, and only when alternative text is
 * translatable and the point has no alternative text data yet.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.DrawingML
{
    internal class DiagramPointNonVisualDrawingPropertiesConsumer
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly DiagramParserContext _diagramParserContext;
        private readonly TextVisibilityService _styleService;

        public DiagramPointNonVisualDrawingPropertiesConsumer(DocxParserContext docxParserContext,
                                    DiagramParserContext diagramParserContext,
                                    TextVisibilityService styleService)
        {
            _docxParserContext = docxParserContext;
            _diagramParserContext = diagramParserContext;
            _styleService = styleService;
        }

        public virtual void Consume(Entity entity)
        {
            // With ExtractHiddenTextForTranslation false, end tags stop here. With it true, end
            // tags reach the extraction but skip the name.
            if (entity.EntityType == EntityType.EndTag && _docxParserContext.CommonSettings.ExtractHiddenTextForTranslation == false)
            {
                return;
            }

            ExtractAlternativeTextInfo(entity);
        }

        private void ExtractAlternativeTextInfo(Entity entity)
        {
            // A diagram point must already exist, since its fields are written directly.
            var diagramPoint = _diagramParserContext.LastAddedDiagramPoint;
            if (entity.EntityType != EntityType.EndTag)
            {
                diagramPoint.Name = entity.GetAttributeValue("name");
            }

            // The HasData check keeps the first title and description found, so later entities for
            // the same point cannot overwrite them.
            if (_styleService.IsAlternativeTextTranslatable() && !diagramPoint.AlternativeText.HasData)
            {
                diagramPoint.AlternativeText.Title = entity.GetAttributeValue("title");
                diagramPoint.AlternativeText.Description = entity.GetAttributeValue("descr");
                diagramPoint.AlternativeText.EntityPosition = entity.Position;
            }
        }
    }
}
