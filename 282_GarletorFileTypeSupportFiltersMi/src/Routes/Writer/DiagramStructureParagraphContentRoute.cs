/*
 * Writes the property tag of a diagram paragraph unit back out with translated attributes. It
 * rebuilds the tag from the "DiagramPropertyContent" metadata of the unit's default context. If
 * the context has a "DiagramPointHyperlinkTooltip" key, the tooltip attribute is filled from
 * tooltip paragraph units grouped by data model file and point id. Otherwise a DiagramPoint built
 * from the paragraph id and point id selects the units whose translations become the title and
 * descr attributes. The updated entity is then written as tag content to the current writer.
 */
using System.Collections.Generic;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Writer
{
    internal class DiagramStructureParagraphContentRoute
    {
        /// <summary>
        /// A factory rather than a writer, so the writer is fetched at the moment of writing.
        /// </summary>
        private readonly System.Func<TextWriter> _writer;
        private readonly DiagramPointsWriterContext _diagramPointsWriterContext;
        private readonly HyperlinkWriterProcessingContext _hyperlinkWriterContext;
        private readonly ParseStringToEntitiesService _parseStringToEntitiesService;
        private readonly ParagraphTextConversionService _paragraphTextConversionService;

        public DiagramStructureParagraphContentRoute(System.Func<TextWriter> writer, DiagramPointsWriterContext diagramPointsWriterContext, HyperlinkWriterProcessingContext hyperlinkWriterContext, ParseStringToEntitiesService parseStringToEntitiesService, ParagraphTextConversionService paragraphTextConversionService)
        {
            _writer = writer;
            _diagramPointsWriterContext = diagramPointsWriterContext;
            _hyperlinkWriterContext = hyperlinkWriterContext;
            _parseStringToEntitiesService = parseStringToEntitiesService;
            _paragraphTextConversionService = paragraphTextConversionService;
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            // Units that are not diagram paragraph units return before any metadata is read.
            if (!(paragraphUnitFound.ParagraphUnit.IsDiagramParagraphUnit()))
            {
                return;
            }

            IContextInfo defaultContext = paragraphUnitFound.ParagraphUnit.DefaultContext();
            var paragraphPropertyContent = defaultContext.GetMetaData("DiagramPropertyContent");
            if (paragraphPropertyContent == null)
            {
                // With no stored property content there is nothing to rebuild, so nothing is
                // written.
                return;
            }

            // Only the first entity parsed from the stored markup is used; if parsing yields none,
            // the method returns and writes nothing.
            var propertyEntity = _parseStringToEntitiesService.GetFirstEntity(paragraphPropertyContent);
            if (propertyEntity == null)
            {
                return;
            }

            var diagramPointId = defaultContext.GetMetaData("DiagramPointId");
            // The two branches exclude each other: a unit with tooltip metadata never gets title
            // or descr set here, and the reverse holds too.
            if (defaultContext.MetaDataContainsKey("DiagramPointHyperlinkTooltip"))
            {
                SetHyperlinkClickEntity(defaultContext, diagramPointId, propertyEntity);
            }
            else
            {
                var diagramParagraphId = defaultContext.GetMetaData("DiagramParagraphId");
                var diagramPoint = new DiagramPoint(diagramParagraphId, diagramPointId);
                SetDiagramPointNonVisualPropertyEntity(diagramPoint, propertyEntity);
            }

            // The tag is written even if no matching translation was found, in which case it keeps
            // the attributes parsed from the stored content.
            var tagContent = propertyEntity.ToTagContent();
            _writer().Write(tagContent);
        }

        private void SetHyperlinkClickEntity(IMetaDataContainer context, string diagramPointId, Entity entity)
        {
            var diagramDataModelfile = context.GetMetaData("DiagramDataModelFile");
            // Tooltip units are looked up by the data model file name and the point id together,
            // so two points with the same id in different files stay apart.
            IEnumerable<IParagraphUnit> paragraphUnits = _hyperlinkWriterContext.GetTooltipParagraphGroupedByFileNameAndDiagramPointId(diagramDataModelfile, diagramPointId);
            foreach (var tooltipParagraphUnit in paragraphUnits)
            {
                var alternativePropertyType = tooltipParagraphUnit.GetDefaultContextMetadata("AlternativeProperty");
                // Units with no AlternativeProperty metadata cannot be told apart by role, so they
                // are skipped.
                if (alternativePropertyType == null) continue;

                // The translation is converted before the type check, so it is computed for every
                // unit that has a property type, even one that is not a tooltip.
                var tooltipTranslation = _paragraphTextConversionService.BackwardEntityConversionInAttributes(tooltipParagraphUnit);
                // The enum member's ToString gives its name, which is compared with the stored
                // metadata text.
                if (alternativePropertyType == Constants.IllustrationPropertyType.DiagramPointHyperlinkTooltip.ToString())
                {
                    // If several tooltip units match, SetAttribute is called for each in turn, in
                    // the order the context returns them.
                    entity.SetAttribute("tooltip", tooltipTranslation);
                }
            }
        }

        private void SetDiagramPointNonVisualPropertyEntity(DiagramPoint diagramPoint, Entity entity)
        {
            // Units are gathered for the point's combined paragraph id and point id, as registered
            // by the diagram registration route.
            var paragraphUnits = _diagramPointsWriterContext.GetParagraphUnitsFor(diagramPoint);
            foreach (var paragraph in paragraphUnits)
            {
                var alternativePropertyType = paragraph.GetDefaultContextMetadata("AlternativeProperty");
                if (alternativePropertyType == null) continue;

                var translation = _paragraphTextConversionService.BackwardEntityConversionInAttributes(paragraph);
                // One unit can match at most one of the two types, so each unit sets either title
                // or descr, or neither.
                if (alternativePropertyType == Constants.IllustrationPropertyType.DiagramPointTitle.ToString())
                {
                    entity.SetAttribute("title", translation);
                }
                if (alternativePropertyType == Constants.IllustrationPropertyType.DiagramPointDescription.ToString())
                {
                    entity.SetAttribute("descr", translation);
                }
            }
        }
    }
}
