/*
 * Builds the translatable paragraph units for one diagram and passes them to the illustration
 * paragraph service in a fixed order. The diagram's own property paragraphs go first, tagged with
 * the diagram id as their order group. The diagram point paragraphs follow: alternative-text
 * paragraphs come before them and hyperlink paragraphs after. They are numbered and then added
 * point by point in the connection list's order, each with that point's position. The per-diagram
 * contexts read along the way are cleared for the diagram id at the end, so they hold nothing for
 * it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.Illustration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.Hyperlink;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.DrawingML
{
    class DiagramParagraphsParserProcessorService
    {
        private readonly DiagramParserContext _diagramParserContext;
        private readonly DrawingParserContext _drawingParserContext;
        private readonly DiagramConnectionListParserContext _diagramConnectionListParserContext;
        private readonly IllustrationParserProcessingContext _illustrationParserContext;
        private readonly RelationshipParserContext _relationshipParserContext;
        private readonly IllustrationPropertiesParserProcessorService _illustrationPropertiesParserService;
        private readonly IllustrationParagraphsParserProcessorService _illustrationParagraphsParserService;
        private readonly IllustrationHyperlinkProcessorService _illustrationHyperlinkProcessorService;
        private readonly IllustrationHyperlinkInfrastructureService _illustrationHyperlinkInfrastructureService;
        private readonly TextExtractorService _textExtractorService;
        private readonly TrimStringToASpecificNumberOfCharactersService _trimStringService;
        /// <summary>
        /// Running counter for the DiagramParagraphInitialOrder metadata. It belongs to the
        /// instance and nothing here resets it, so the numbers keep rising across every diagram
        /// this service handles.
        /// </summary>
        private int _currentParagraphOrder;

        public DiagramParagraphsParserProcessorService(DiagramParserContext diagramParserContext, DrawingParserContext drawingParserContext,
            DiagramConnectionListParserContext diagramConnectionListParserContext, IllustrationParserProcessingContext illustrationParserContext,
            RelationshipParserContext relationshipParserContext, IllustrationPropertiesParserProcessorService illustrationPropertiesParserService,
            IllustrationParagraphsParserProcessorService illustrationParagraphsParserService, IllustrationHyperlinkProcessorService illustrationHyperlinkProcessorService,
            IllustrationHyperlinkInfrastructureService illustrationHyperlinkInfrastructureService, TextExtractorService textExtractorService, 
            TrimStringToASpecificNumberOfCharactersService trimStringService)
        {
            _diagramParserContext = diagramParserContext;
            _drawingParserContext = drawingParserContext;
            _diagramConnectionListParserContext = diagramConnectionListParserContext;
            _illustrationParserContext = illustrationParserContext;
            _relationshipParserContext = relationshipParserContext;
            _illustrationPropertiesParserService = illustrationPropertiesParserService;
            _illustrationParagraphsParserService = illustrationParagraphsParserService;
            _illustrationHyperlinkProcessorService = illustrationHyperlinkProcessorService;
            _illustrationHyperlinkInfrastructureService = illustrationHyperlinkInfrastructureService;
            _textExtractorService = textExtractorService;
            _trimStringService = trimStringService;
        }

        /// <summary>
        /// The three steps must run in this order. Clearing comes last because both earlier steps
        /// read diagram points, positions and connection lists from the contexts it empties.
        /// </summary>
        public virtual void CreateDiagramParagraphsAndAddToDocxParserContext(IllustrationProperty illustrationProperty)
        {
            AddIllustrationPropertyParagraphsToContext(illustrationProperty);

            AddDiagramParagraphsToContext(illustrationProperty);

            ClearDiagramContexts(illustrationProperty.Id);
        }

        /// <summary>
        /// The diagram's own property paragraphs get an order group but no position, because null
        /// is passed as the position.
        /// </summary>
        private void AddIllustrationPropertyParagraphsToContext(IllustrationProperty illustrationProperty)
        {
            var paragraphUnits = _illustrationParagraphsParserService.CreateIllustrationPropertyParagraphs(illustrationProperty);
            // The group value is the diagram id, which ties these paragraphs to the diagram they
            // describe.
            SetDiagramParagraphsOrderGroup(paragraphUnits, illustrationProperty.Id);

            _illustrationParagraphsParserService.AddDiagramParagraphsToDocxParserContextSubparagraphs(paragraphUnits, null);
        }

        /// <summary>
        /// Paragraphs are added per diagram point rather than all at once, so each batch can carry
        /// its point's position. A paragraph whose DiagramPointId matches none of the ordered
        /// points is never added here.
        /// </summary>
        private void AddDiagramParagraphsToContext(IllustrationProperty illustrationProperty)
        {
            var paragraphUnits = GetDiagramSubparagraphs(illustrationProperty);
            SetDiagramParagraphsInitialOrder(paragraphUnits, illustrationProperty.Id);

            var orderedDiagramPoints = _diagramConnectionListParserContext.OrderedDiagramPointsFor(illustrationProperty.Id);
            foreach (var orderedDiagramPoint in orderedDiagramPoints)
            {
                AddDiagramParagraphsToDocxParserContextSubparagraphs(paragraphUnits, new DiagramPoint(illustrationProperty.Id, orderedDiagramPoint));
            }
        }

        /// <summary>
        /// Result order is alternative text, then the related subparagraphs, then hyperlinks. For
        /// example, 1 alternative-text unit, 3 subparagraphs and 2 hyperlink units give a list of 6
        /// in that sequence.
        /// </summary>
        private List<IParagraphUnit> GetDiagramSubparagraphs(IllustrationProperty illustrationProperty)
        {
            var paragraphUnits = _illustrationParserContext.GetRelatedSubparagraphUnits(illustrationProperty);

            foreach (var paragraphUnit in paragraphUnits)
            {
                _illustrationPropertiesParserService.AddContextInformationToDiagramSubparagraph(paragraphUnit, illustrationProperty.Name);
            }
                       
            // Runs after the context information loop. It can also name unnamed diagram properties
            // from these subparagraphs' text.
            var alternativeTextParagraphs = CreateAlternativeTextParagraphs(paragraphUnits, illustrationProperty.Id);

            var hyperlinkParagraphs = CreateDiagramHyperlinkParagraphs(illustrationProperty.Id);

            var result = alternativeTextParagraphs.ToList();
            result.AddRange(paragraphUnits);
            // Hyperlink creation returns null when hyperlink extraction is turned off, so that
            // case adds nothing.
            if (hyperlinkParagraphs != null)
            {
                result.AddRange(hyperlinkParagraphs);
            }

            return result;
        }

        private void SetDiagramParagraphsOrderGroup(IEnumerable<IParagraphUnit> paragraphs, string diagramOrderGroup)
        {
            foreach (var paragraph in paragraphs)
            {
                paragraph.SetDefaultContextMetadata("DiagramOrderGroup", diagramOrderGroup);
            }
        }

        /// <summary>
        /// Numbers paragraphs by walking the diagram's points in their stored order and tagging the
        /// paragraphs whose DiagramPointId equals each point's ModelId. If the diagram has no
        /// points in the context, nothing is numbered.
        /// </summary>
        private void SetDiagramParagraphsInitialOrder(IEnumerable<IParagraphUnit> paragraphs, string diagramId)
        {
            var diagramPoints = _diagramParserContext.DiagramPointsFor(diagramId);
            if(diagramPoints == null)
                return;

            var sortedParagraphs = from diagramPoint in diagramPoints
                                   from paragraph in paragraphs
                                   from subparagraphUnits in (
                                       from x in paragraphs
                                       where x.GetDefaultContextMetadata("DiagramPointId") == diagramPoint.ModelId
                                       select x)
                                            .ToList()
                                   select subparagraphUnits;

            // Each assignment advances the shared counter, so a unit yielded more than once keeps
            // the last number written to it.
            foreach (var paragraphUnit in sortedParagraphs)
            {
                paragraphUnit.SetDefaultContextMetadata("DiagramParagraphInitialOrder", Convert.ToString(_currentParagraphOrder++));
            }
        }

        /// <summary>
        /// Only paragraphs for this one point are passed on, together with the position worked out
        /// for that point.
        /// </summary>
        private void AddDiagramParagraphsToDocxParserContextSubparagraphs(IEnumerable<IParagraphUnit> paragraphs, DiagramPoint diagramPoint)
        {
            var subparagraphs = paragraphs.Where(x => x.GetDefaultContextMetadata("DiagramPointId") == diagramPoint.ModelId).ToList();
            var position = GetDiagramPointPosition(diagramPoint);

            _illustrationParagraphsParserService.AddDiagramParagraphsToDocxParserContextSubparagraphs(subparagraphs, position);
        }

        /// <summary>
        /// Uses the drawing context's position for the point when it has one. Otherwise it uses the
        /// first position found among the point's destination points in the connection list, and
        /// the result can still be null.
        /// </summary>
        private IllustrationPosition GetDiagramPointPosition(DiagramPoint diagramPoint)
        {
            var pointPosition = _drawingParserContext.GetDiagramPointPosition(diagramPoint);
            if (pointPosition != null)
                return pointPosition;

            var destinationPoints = _diagramConnectionListParserContext.DestinationPointsFor(diagramPoint);
            pointPosition = _drawingParserContext.GetFirstDiagramPointPosition(destinationPoints);

            return pointPosition;
        }

        /// <summary>
        /// Produces one batch of property paragraphs for each diagram illustration property of the
        /// diagram. Before each batch is created, an empty property name is filled from point text.
        /// </summary>
        private IEnumerable<IParagraphUnit> CreateAlternativeTextParagraphs(IList<IParagraphUnit> diagramPointParagraphs, string diagramId)
        {
            var alternativeTextParagraphs = new List<IParagraphUnit>();
            foreach (var diagramProperty in _illustrationParserContext.DiagramIllustrationPropertiesFor(diagramId))
            {
                if (string.IsNullOrEmpty(diagramProperty.Name))
                {
                    SetDiagramPropertyName(diagramPointParagraphs, diagramProperty);
                }
                var alternativeTextParagraphUnits = _illustrationParagraphsParserService.CreateIllustrationPropertyParagraphs(diagramProperty);
                alternativeTextParagraphs.AddRange(alternativeTextParagraphUnits);
            }
            return alternativeTextParagraphs;
        }

        /// <summary>
        /// Returns null instead of an empty list when hyperlink extraction is off. Otherwise it
        /// only visits diagram properties that carry hyperlink metadata.
        /// </summary>
        private IEnumerable<IParagraphUnit> CreateDiagramHyperlinkParagraphs(string diagramId)
        {
            if (!_illustrationHyperlinkInfrastructureService.ExtractHyperlinks)
            {
                return null;
            }

            var hyperlinkParagraphs = new List<IParagraphUnit>();

            var diagramProperties = _illustrationParserContext.DiagramIllustrationPropertiesFor(diagramId)
                                                              .Where(p => p.HyperlinkMetadata != null);
            foreach (var diagramProperty in diagramProperties)
            {
                // Points the relationship context at the file named in the property's metadata
                // while its hyperlink paragraphs are built. The previous file is restored
                // afterwards, whether or not a file was set.
                SetCurrentParsedFileName(diagramProperty);
                var currentHyperlinkParagraphs = _illustrationHyperlinkProcessorService.CreateParagraphsForHyperlinkMetadata(diagramProperty);
                hyperlinkParagraphs.AddRange(currentHyperlinkParagraphs);
                _relationshipParserContext.ResetToPreviousParsedFileName();
            }

            return hyperlinkParagraphs;
        }

        /// <summary>
        /// If the metadata has no HFILE entry, the relationship context is left on its current
        /// file.
        /// </summary>
        private void SetCurrentParsedFileName(IllustrationProperty diagramProperty)
        {
            string fileKey;
            if (diagramProperty.HyperlinkMetadata.TryGetValue("HFILE", out fileKey))
            {
                _relationshipParserContext.SetCurrentParsedFile(fileKey);
            }
        }

        /// <summary>
        /// Takes the first paragraph whose DiagramPointId equals the property's ModelId. If there
        /// is none, the name stays empty.
        /// </summary>
        private void SetDiagramPropertyName(IEnumerable<IParagraphUnit> diagramParagraphs, IllustrationProperty diagramProperty)
        {
            var diagramParagraph = diagramParagraphs.FirstOrDefault(p => p.GetDefaultContextMetadata("DiagramPointId") == diagramProperty.ModelId);
            if (diagramParagraph == null)
            {
                return;
            }

            var extractedText = _textExtractorService.ExtractTextFromAbstractMarkupDataContainer(diagramParagraph.Source);
            // The extracted text is passed through the trim service with a limit of 50 characters
            // before it becomes the name.
            diagramProperty.Name = _trimStringService.ProcessString(extractedText, 50);
        }

        /// <summary>
        /// Clears only the entries for this diagram id in all four contexts, so data held for other
        /// diagrams stays in place.
        /// </summary>
        private void ClearDiagramContexts(string diagramId)
        {
            _illustrationParserContext.ClearDiagramPointIllustrationProperties(diagramId);

            _diagramParserContext.ClearDiagramPoints(diagramId);
            _drawingParserContext.ClearContext(diagramId);
            _diagramConnectionListParserContext.ClearContext(diagramId);
        }
    }
}
