/*
 * Rewrites the property element of a diagram paragraph unit so that it carries translated
 * attribute values. CanHandle selects diagram paragraph units. Handle reads the markup stored
 * under "DiagramPropertyContent", parses only its first entity, sets attributes on that entity and
 * writes it. If the unit has a hyperlink-tooltip key, the tooltip attribute is filled from tooltip
 * paragraphs grouped by data-model file name and diagram point id in HyperlinkWriterContext.
 * Otherwise the title and descr attributes are filled from the paragraphs that
 * DiagramPointsWriterContext holds for the diagram id and point id. Attribute text always comes
 * from converting a paragraph back through ParagraphTextConversionService.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    using System;
    using System.IO;
    using Constants;
    using Common.DrawingML;
    using Context;
    using Context.DrawingML;
    using Core.Infrastructure.Extensions;
    using Core.Infrastructure.MarkupReader;
    using Core.Infrastructure.Messages;
    using Core.Routes;
    using Core.Services;
    using Framework.NativeApi;
    using Illustration;
    using Services;
    internal class DiagramStructureParagraphContentRoute : IRoute<ParagraphUnitFound>
    {
        private readonly Func<TextWriter> _writerFactory;
        private readonly DiagramPointsWriterContext _diagramPointsWriterContext;
        private readonly HyperlinkWriterContext _hyperlinkWriterContext;

        private readonly ParseStringToEntitiesService _parseStringToEntitiesService;
        private readonly ParagraphTextConversionService _paragraphTextConversionService;

        public DiagramStructureParagraphContentRoute(Func<TextWriter> writerFactory,
            DiagramPointsWriterContext diagramPointsWriterContext,
            HyperlinkWriterContext hyperlinkWriterContext,
            ParseStringToEntitiesService parseStringToEntitiesService,
            ParagraphTextConversionService paragraphTextConversionService)
        {
            _writerFactory = writerFactory;
            _diagramPointsWriterContext = diagramPointsWriterContext;
            _hyperlinkWriterContext = hyperlinkWriterContext;
            _parseStringToEntitiesService = parseStringToEntitiesService;
            _paragraphTextConversionService = paragraphTextConversionService;
        }

        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            return paragraphUnitFound.ParagraphUnit.IsDiagramParagraphUnit();
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            var context = paragraphUnitFound.ParagraphUnit.DefaultContext();

            var diagramPropertyContent = context.GetMetaData("DiagramPropertyContent");
            
            // Without stored property content there is no element to carry attributes, so nothing
            // is written for this unit.
            if (diagramPropertyContent is null)
            {
                return;
            }
            
            var firstEntity = _parseStringToEntitiesService.GetFirstEntity(diagramPropertyContent);

            // The stored content begins with the property element (a start or empty tag), which
            // receives the attributes. Content that begins with an end tag has none, and nothing is
            // written for this unit.
            if (firstEntity.EntityType == EntityType.EndTag)
            {
                return;
            }

            // The point id is read once and used by both branches, either to look up tooltip
            // paragraphs or to build the DiagramPoint key.
            var diagramPointId = context.GetMetaData("DiagramPointId");
            // Only the presence of the key matters; its value is never read. When it is present,
            // title and descr are not set for this unit.
            if (context.MetaDataContainsKey("DiagramPointHyperlinkTooltip"))
            {
                SetHyperlinkClickEntity(context, diagramPointId, firstEntity);
            }
            else
            {
                var diagramId = context.GetMetaData(DrawingMLConstants.DiagramParagraphIdMetaKey);
                var diagramPoint = new DiagramPoint{DiagramId = diagramId, Id = diagramPointId};
                SetDiagramPointNonVisualPropertyEntity(diagramPoint, firstEntity);
            }

            // Only the first parsed entity is written by this route, now carrying whatever
            // attributes were set on it.
            _writerFactory().Write(firstEntity.ToString());
        }
        
        private void SetHyperlinkClickEntity(IMetaDataContainer context, 
            string diagramPointId, Entity entity)
        {
            var modelFileName = context.GetMetaData(DrawingMLConstants.DataModelFileMetaKey);
            var tooltipParagraphs = _hyperlinkWriterContext
                .GetTooltipParagraphGroupedByFileNameAndDiagramPointId(modelFileName, diagramPointId);

            // Paragraphs without an AlternativeProperty are skipped. Every other paragraph is
            // converted to text, but that text is only used when the property names the tooltip.
            foreach (var paragraph in tooltipParagraphs)
            {
                var alternativeProperty = paragraph.GetDefaultContextMetadata("AlternativeProperty");
                if (alternativeProperty is null)
                {
                    continue;
                }

                var text = _paragraphTextConversionService.BackwardEntityConversion(paragraph);
                if (alternativeProperty == IllustrationPropertyType.DiagramPointHyperlinkTooltip.ToString())
                {
                    entity.SetAttribute("tooltip", text);
                }
            }
        }

        private void SetDiagramPointNonVisualPropertyEntity(DiagramPoint diagramPoint,
            Entity entity)
        {
            var paragraphs = _diagramPointsWriterContext.GetParagraphUnitsFor(diagramPoint);
            
            foreach (var paragraph in paragraphs)
            {
                var alternativeProperty = paragraph.GetDefaultContextMetadata("AlternativeProperty");
                if (alternativeProperty is null)
                {
                    continue;
                }

                var text = _paragraphTextConversionService.BackwardEntityConversion(paragraph);
                
                // Each property is compared with the enum member's name, so a paragraph tagged
                // "DiagramPointTitle" fills title and one tagged "DiagramPointDescription" fills
                // descr. The two checks are independent, and a paragraph with any other property
                // is converted and then ignored.
                if (alternativeProperty == IllustrationPropertyType.DiagramPointTitle.ToString())
                {
                    entity.SetAttribute("title", text);
                }
                
                if (alternativeProperty == IllustrationPropertyType.DiagramPointDescription.ToString())
                {
                    entity.SetAttribute("descr", text);
                }
            }
        }
    }
}
