/*
 * Builds the translatable paragraphs of one diagram from the points stored for its id. The points
 * are put in connection order first: a depth-first walk from the root point, then any points the
 * walk missed. Each point contributes its own paragraph units, then paragraphs for its alternative
 * title and description, then its hyperlink tooltip. Every added paragraph is marked with an
 * entity position and the point's data-model part path, so the writer knows where to put the
 * translation. The diagram's points and the shared connection list are cleared afterwards, so the
 * next diagram starts from empty state.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations
{
    /// <summary>
    /// The texts of a diagram (SmartArt), read from its data part: for each of its points in the
    /// order of the diagram (from the root along its connections), the point's text, its
    /// alternative title and description and its hyperlink's tooltip. They follow the paragraph the
    /// diagram is in.
    /// </summary>
    internal class DiagramPropertiesToParagraphService
    {
        private readonly DiagramParserContext _diagramParserContext;
        private readonly DrawingParserContext _drawingParserContext;
        private readonly DiagramConnectionListParserContext _diagramConnectionListParserContext;
        private readonly SubParagraphUnitService _subParagraphUnitService;
        private readonly TextExtractorService _textExtractorService;
        private readonly IllustrationParagraphCreator _illustrationParagraphCreator;
        private readonly IllustrationPropertiesToParagraphsCreator _illustrationPropertiesToParagraphsCreator;
        private readonly IllustrationParserContext _illustrationParserContext;
        private readonly IllustrationHyperlinkProcessorService _illustrationHyperlinkProcessorService;

        public DiagramPropertiesToParagraphService(DiagramParserContext diagramParserContext, DrawingParserContext drawingParserContext,
            DiagramConnectionListParserContext diagramConnectionListParserContext, SubParagraphUnitService subParagraphUnitService,
            TextExtractorService textExtractorService, IllustrationParagraphCreator illustrationParagraphCreator,
            IllustrationPropertiesToParagraphsCreator illustrationPropertiesToParagraphsCreator, IllustrationParserContext illustrationParserContext,
            IllustrationHyperlinkProcessorService illustrationHyperlinkProcessorService)
        {
            _diagramParserContext = diagramParserContext;
            _drawingParserContext = drawingParserContext;
            _diagramConnectionListParserContext = diagramConnectionListParserContext;
            _subParagraphUnitService = subParagraphUnitService;
            _textExtractorService = textExtractorService;
            _illustrationParagraphCreator = illustrationParagraphCreator;
            _illustrationPropertiesToParagraphsCreator = illustrationPropertiesToParagraphsCreator;
            _illustrationParserContext = illustrationParserContext;
            _illustrationHyperlinkProcessorService = illustrationHyperlinkProcessorService;
        }

        /// <summary>
        /// The result is an empty list for a null or empty id, and in that case nothing is cleared.
        /// </summary>
        public virtual List<IParagraphUnit> CreateDiagramParagraphs(string diagramId)
        {
            var paragraphUnits = new List<IParagraphUnit>();
            if (string.IsNullOrEmpty(diagramId))
            {
                return paragraphUnits;
            }

            foreach (var point in OrderedPoints(_diagramParserContext.DiagramPointsFor(diagramId).ToList()))
            {
                // The point's own text paragraphs come first, ahead of its alternative-text and
                // tooltip paragraphs.
                paragraphUnits.AddRange(point.ParagraphUnits);
                // The label used in the title and description context is the first extracted text
                // of the point that is not whitespace. When every text is blank or the point has
                // none, point.GetName() is used.
                var name = point.ParagraphUnits.Select(_textExtractorService.ExtractText).FirstOrDefault(text => !string.IsNullOrWhiteSpace(text)) ?? point.GetName();
                // CreateParagraph returns null for a missing or whitespace-only title, and
                // AddParagraph then skips it.
                AddParagraph(paragraphUnits, point, point.AlternativeText, _illustrationParagraphCreator.CreateParagraph(point.AlternativeText?.Title,
                    CustomContextDataFactory.CreateDiagramPointTitleContextData(name), IllustrationPropertyType.Title));
                AddParagraph(paragraphUnits, point, point.AlternativeText, _illustrationParagraphCreator.CreateParagraph(point.AlternativeText?.Description,
                    CustomContextDataFactory.CreateDiagramPointDescriptionContextData(name), IllustrationPropertyType.Description));
                var tooltipParagraph = _illustrationHyperlinkProcessorService.CreateTooltipParagraph(point);
                if (tooltipParagraph != null)
                {
                    // The tooltip is written back at the hyperlink's entity position, not the
                    // alternative text's, and it is not added to the alternative text's paragraph
                    // list.
                    MarkEntityToWriteBackTo(tooltipParagraph, point, point.Hyperlink.EntityPosition);
                    paragraphUnits.Add(tooltipParagraph);
                }
            }

            // Clearing the connection list here means the next diagram gets its own root and
            // children.
            _diagramParserContext.ClearDiagramPoints(diagramId);
            _diagramConnectionListParserContext.Clear();
            return paragraphUnits;
        }

        /// <summary>
        /// The points from the root along the connections; points no connection reaches follow in
        /// the order they were read.
        /// </summary>
        private IEnumerable<DiagramPoint> OrderedPoints(List<DiagramPoint> points)
        {
            // Example: root R has children A and B, A has child C, and the points were read as [C,
            // B, A, X, R]. The walk gives [R, A, C, B], and X is appended to give [R, A, C, B, X].
            // With no root, the points keep the order in which they were read.
            var ordered = new List<DiagramPoint>();
            var root = _diagramConnectionListParserContext.RootPoint;
            if (root != null)
            {
                Visit(root.ModelId, points, ordered);
            }

            // Points the walk did not reach are appended in their read order, so every point
            // appears exactly once.
            ordered.AddRange(points.Where(point => !ordered.Contains(point)));
            return ordered;
        }

        /// <summary>
        /// Depth-first pre-order walk. A model id with no matching point adds nothing, but its
        /// children are still visited.
        /// </summary>
        private void Visit(string modelId, List<DiagramPoint> points, List<DiagramPoint> ordered)
        {
            var point = points.FirstOrDefault(p => p.ModelId == modelId);
            if (point != null)
            {
                // A point already placed stops the walk here, so it is neither added twice nor are
                // its children walked again.
                if (ordered.Contains(point))
                {
                    return;
                }

                ordered.Add(point);
            }

            foreach (var childId in _diagramConnectionListParserContext.GetChildIds(modelId))
            {
                Visit(childId, points, ordered);
            }
        }

        /// <summary>
        /// Skips null paragraphs. Otherwise it marks the paragraph, adds it to the output and also
        /// records it in the alternative text's paragraph list.
        /// </summary>
        private static void AddParagraph(List<IParagraphUnit> paragraphUnits, DiagramPoint point, IllustrationAlternativeText alternativeText, IParagraphUnit paragraphUnit)
        {
            if (paragraphUnit == null)
            {
                return;
            }

            // With no alternative text, the position defaults to 0.
            MarkEntityToWriteBackTo(paragraphUnit, point, alternativeText?.EntityPosition ?? 0);
            paragraphUnits.Add(paragraphUnit);
            alternativeText?.ParagraphUnits.Add(paragraphUnit);
        }

        /// <summary>
        /// The writer puts the translation back into the attribute of the element read at this
        /// position of the point's data model part.
        /// </summary>
        private static void MarkEntityToWriteBackTo(IParagraphUnit paragraphUnit, DiagramPoint point, int entityPosition)
        {
            // The position is stored as its decimal string.
            paragraphUnit.SetDefaultContextMetadata(IllustrationConstants.AltTextAndHyperlinkPositionMetaKey, entityPosition.ToString());
            paragraphUnit.SetDefaultContextMetadata(DrawingMLConstants.DataModelFileMetaKey, point.DataModelFileRelativePath);
        }
    }
}
