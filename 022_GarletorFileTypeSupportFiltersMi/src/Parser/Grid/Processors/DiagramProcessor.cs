/*
 * Processes a diagram point by point. It records the diagram in the shared DiagramProcessorContext
 * and orders the points using the current sheet's right-to-left flag. For each point it outputs
 * alternative text, publishes the text body through a freshly configured dispatcher, then hands
 * the point to DiagramPointHyperlinksProcessor. Only the text body is wrapped in the diagram
 * element context, entered and left once per point; alt text and hyperlink units are emitted
 * outside it.
 */
#region Using Directives

using System.Drawing;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Resources;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Resources;

#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Processors
{
    internal class DiagramProcessor
    {
        private readonly ExcelParserContext _excelParserContext;
        private readonly DiagramProcessorContext _diagramProcessorContext;
        private readonly TextBodyDispatcherConfiguration _dispatcherConfiguration;
        private readonly DiagramPointAltTextParagraphUnitOutputService _altTextParagraphUnitOutputService;
        private readonly DiagramPointHyperlinksProcessor _diagramPointHyperlinksProcessor;
        private readonly ContextInfoService _contextInfoService;

        public DiagramProcessor(ExcelParserContext excelParserContext,
                                DiagramProcessorContext diagramProcessorContext,
                                TextBodyDispatcherConfiguration dispatcherConfiguration,
                                DiagramPointAltTextParagraphUnitOutputService altTextParagraphUnitOutputService,
                                DiagramPointHyperlinksProcessor diagramPointHyperlinksProcessor,
                                ContextInfoService contextInfoService)
        {
            _excelParserContext = excelParserContext;
            _diagramProcessorContext = diagramProcessorContext;
            _dispatcherConfiguration = dispatcherConfiguration;
            _altTextParagraphUnitOutputService = altTextParagraphUnitOutputService;
            _diagramPointHyperlinksProcessor = diagramPointHyperlinksProcessor;
            _contextInfoService = contextInfoService;
        }

        public void ProcessDiagram(Diagram diagram)
        {
            // Set first because both the text body context and the hyperlink processor read the
            // diagram from this shared context.
            _diagramProcessorContext.CurrentlyProcessedDiagram = diagram;

            ProcessDiagramPoints(diagram);
        }

        private void ProcessDiagramPoints(Diagram diagram)
        {
            var isRightToLeft = _excelParserContext.CurrentSheet.IsRightToLeft;
            // The current sheet's right-to-left flag is passed to the diagram's ordering, and
            // points are processed in the order it returns.
            var diagramPoints = diagram.GetOrderedDiagramPoints(isRightToLeft);
            foreach (var diagramPoint in diagramPoints)
            {
                ProcessDiagramPoint(diagramPoint);
            }
        }

        private void ProcessDiagramPoint(DiagramPoint diagramPoint)
        {
            // For each point the order is alt text title, then description, then body text, then
            // hyperlink units.
            ProcessAlternativeText(diagramPoint);

            ProcessDiagramPointTextBody(diagramPoint);

            ProcessHyperlink(diagramPoint);
        }

        private void ProcessAlternativeText(DiagramPoint diagramPoint)
        {
            _altTextParagraphUnitOutputService.OutputAlternativeTextTitleParagraphUnit(diagramPoint);
            _altTextParagraphUnitOutputService.OutputAlternativeTextDescriptionParagraphUnit(diagramPoint);
        }

        private void ProcessDiagramPointTextBody(DiagramPoint diagramPoint)
        {
            // The context is entered even when the point has no text body entities, and left after
            // all entities are published, so enter and leave stay paired per point.
            EnterDiagramContext(_diagramProcessorContext.CurrentlyProcessedDiagram);

            var dispatcher = new Dispatcher();
            _dispatcherConfiguration.Configure(dispatcher);

            foreach (var textEntity in diagramPoint.TextBodyEntities)
            {
                dispatcher.Publish(textEntity);
            }

            LeaveDiagramContext();
        }

        private void EnterDiagramContext(Diagram diagram)
        {
            var frame = diagram.ParentFrame;
            // For example, a parent frame named "Diagram 2" gives the description resource text
            // followed by " - Diagram 2".
            var description = $"{ExcelStringResources.DiagramElementContextInformationDescription} - {frame.Name}";
            // This context also carries structure info with a silver color, and it is closed by
            // the matching LeaveCurrentContextAndStructureInfo in LeaveDiagramContext.
            _contextInfoService.EnterCustomContextAndSetStructureInfo(
                ExcelStringResources.DiagramElementContextInformationCode,
                ExcelStringResources.DiagramElementContextInformationName, description, null, Color.Silver);
        }

        private void LeaveDiagramContext()
        {
            _contextInfoService.LeaveCurrentContextAndStructureInfo();
        }

        private void ProcessHyperlink(DiagramPoint diagramPoint)
        {
            _diagramPointHyperlinksProcessor.Process(diagramPoint);
        }
    }
}
