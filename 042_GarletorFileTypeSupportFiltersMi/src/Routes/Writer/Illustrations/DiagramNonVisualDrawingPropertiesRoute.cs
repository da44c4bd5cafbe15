/*
 * Updates the attributes of diagram drawing entities (dgm14:cNvPr and a:hlinkClick, excluding end
 * tags) from translated alternative-text and hyperlink paragraphs. Handle selects, from the
 * diagram writer context, every paragraph whose default context records both this entity's
 * position and the data model file now being processed. It then passes those paragraphs to the
 * attribute updater service. When none match, the entity is left untouched.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer.Illustrations
{
    internal class DiagramNonVisualDrawingPropertiesRoute : IRoute<Entity>
    {
        private readonly DiagramWriterContext _diagramWriterContext;
        private readonly EntityAttributesUpdaterService _attributeUpdaterService;

        public DiagramNonVisualDrawingPropertiesRoute(DiagramWriterContext diagramWriterContext, EntityAttributesUpdaterService attributeUpdaterService)
        {
            _diagramWriterContext = diagramWriterContext;
            _attributeUpdaterService = attributeUpdaterService;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags carry no attributes to update, so they are excluded.
            return (entity.Name == "dgm14:cNvPr" || entity.Name == "a:hlinkClick") && !entity.IsEndTag();
        }

        public void Handle(Entity entity)
        {
            List<IParagraphUnit> alternateTextAndHyperlinkParagraphs = _diagramWriterContext.AlternativeTextAndHyperlinkParagraphs.Where(p => ParagraphHasPosition(p, entity)).ToList();
            if (!alternateTextAndHyperlinkParagraphs.Any())
            {
                return;
            }
            _attributeUpdaterService.UpdatAttributesOnEntity(entity, alternateTextAndHyperlinkParagraphs);
        }

        private bool ParagraphHasPosition(IParagraphUnit p, Entity entity)
        {
            IContextInfo context = p.DefaultContext();
            // Both metadata values are compared as strings, so the integer position is turned into
            // text: position 12 matches only metadata "12". The file check keeps a paragraph from
            // another diagram file at the same position from being applied.
            return context.GetMetaData(IllustrationConstants.AltTextAndHyperlinkPositionMetaKey) == entity.Position.ToString() 
                   && context.GetMetaData(DrawingMLConstants.DataModelFileMetaKey) == _diagramWriterContext.CurrentProcessedFile;
        }
    }
}
