/*
 * Routes one graphic frame to the handlers for what it contains. Slicer and timeline captions are
 * handled first and still produce output for hidden frames, as a structure paragraph unit instead
 * of captions; everything else stops at the hidden check. A frame that passes becomes the current
 * illustration in the shared IllustrationProcessorContext. Its alternative text, chart, diagram
 * and hyperlink are then processed in that order, with the chart and the diagram handled only when
 * present.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables.Slicers;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Processors
{
    internal class GraphicFrameProcessor
    {
        private readonly IllustrationProcessorContext _illustrationProcessorContext;
        private readonly IllustrationHyperlinksProcessor _illustrationHyperlinksProcessor;
        private readonly ChartProcessor _chartProcessor;
        private readonly DiagramProcessor _diagramProcessor;
        private readonly IllustrationAltTextParagraphUnitOutputService _illustrationAltTextParagraphUnitOutputService;
        private readonly ExcelParserContext _excelParserContext;
        private readonly TimelinesParagraphUnitOutputService _timelinesProcessor;
        private readonly SlicerParagraphUnitOutputService _slicerProcessor;

        public GraphicFrameProcessor(IllustrationProcessorContext illustrationProcessorContext,
                                     IllustrationHyperlinksProcessor illustrationHyperlinksProcessor,
                                     ChartProcessor chartProcessor,
                                     DiagramProcessor diagramProcessor,
                                     IllustrationAltTextParagraphUnitOutputService illustrationAltTextParagraphUnitOutputService,
                                     ExcelParserContext excelParserContext,
                                     TimelinesParagraphUnitOutputService timelinesProcessor,
                                     SlicerParagraphUnitOutputService slicerProcessor)

        {
            _illustrationProcessorContext = illustrationProcessorContext;
            _illustrationHyperlinksProcessor = illustrationHyperlinksProcessor;
            _chartProcessor = chartProcessor;
            _diagramProcessor = diagramProcessor;
            _illustrationAltTextParagraphUnitOutputService = illustrationAltTextParagraphUnitOutputService;
            _excelParserContext = excelParserContext;
            _timelinesProcessor = timelinesProcessor;
            _slicerProcessor = slicerProcessor;
        }

        public void ProcessGraphicFrame(GraphicFrame graphicFrame, SheetVisitor sheetVisitor)
        {
            ProcessTableSlicer(graphicFrame);
            ProcessTimeline(graphicFrame);

            // For example, a hidden frame with ProcessHiddenContent off returns here; with the
            // setting on, IsHidden is false and the frame is processed in full.
            if (IsHidden(graphicFrame))
            {
                return;
            }

            // Set after the hidden check and after slicers and timelines, so those two run before
            // this frame is recorded as the current illustration.
            _illustrationProcessorContext.CurrentlyProcessedIllustration = graphicFrame;

            ProcessAlternativeText(graphicFrame);
            // A frame holding both a chart and a diagram has both processed, chart first. The
            // sheet visitor is passed on for the chart's user shapes.
            ProcessChart(graphicFrame.Chart, sheetVisitor);
            ProcessDiagram(graphicFrame.Diagram);
            ProcessHyperlink(graphicFrame);
        }

        private bool IsHidden(GraphicFrame graphicFrame)
        {
            // A hidden frame counts as hidden only while the settings say not to process hidden
            // content.
            return graphicFrame.IsHidden && !_excelParserContext.Settings.CommonSettings.ProcessHiddenContent;
        }

        private void ProcessAlternativeText(GraphicFrame graphicFrame)
        {
            _illustrationAltTextParagraphUnitOutputService.OutputAlternativeTextTitleParagraphUnit(graphicFrame);
            _illustrationAltTextParagraphUnitOutputService.OutputAlternativeTextDescriptionParagraphUnit(graphicFrame);
        }

        private void ProcessChart(Chart chart, SheetVisitor sheetVisitor)
        {
            if (chart == null)
            {
                return;
            }

            _chartProcessor.ProcessChart(chart, sheetVisitor);
        }

        private void ProcessDiagram(Diagram diagram)
        {
            if (diagram == null)
            {
                return;
            }

            _diagramProcessor.ProcessDiagram(diagram);
        }
        
        private void ProcessTimeline(GraphicFrame graphicFrame)
        {
            if (graphicFrame.Timeline == null)
            {
                return;
            }

            // A hidden timeline emits a structure unit instead of its caption. This runs before
            // ProcessGraphicFrame's hidden check, which would otherwise skip it.
            if (IsHidden(graphicFrame))
            {
                _timelinesProcessor.OutputStructureParagraphUnitForTimeline(graphicFrame.Timeline);
                return;
            }

            _timelinesProcessor.OutputParagraphUnitForTimelineCaption(graphicFrame.Timeline);
        }

        private void ProcessTableSlicer(GraphicFrame graphicFrame)
        {
            if (graphicFrame.Slicer == null)
            {
                return;
            }

            // Same split as timelines: a structure unit when hidden, caption units otherwise.
            if (IsHidden(graphicFrame))
            {
                _slicerProcessor.OutputStructureParagraphUnitForSlicer(graphicFrame.Slicer);
                return;
            }

            _slicerProcessor.OutputParagraphUnitsForSlicerCaptions(graphicFrame.Slicer);
        }

        private void ProcessHyperlink(GraphicFrame graphicFrame)
        {
            // Receives the frame itself, after CurrentlyProcessedIllustration was set to it and
            // after its chart and diagram were handled.
            _illustrationHyperlinksProcessor.Process(graphicFrame);
        }
    }
}
