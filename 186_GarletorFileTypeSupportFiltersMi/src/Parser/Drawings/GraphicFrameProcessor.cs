/*
 * Turns a parsed GraphicFrame into output by passing each of its contents to the matching
 * processor. Process stops at once inside a non-translatable master view. Otherwise it runs
 * illustration properties, then table, diagram, chart and embedded object, each only when present.
 * Only the chart step receives the visitor. An embedded object reaches EmbeddedFileProcessor only
 * when embedded Excel extraction is enabled, the object is not external, and its file extension is
 * in the supported list.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.EmbeddedFiles;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Tables;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    using System.IO;
    using System.Linq;
    using Core;

    internal class GraphicFrameProcessor
    {
        private readonly PowerPointParserContext _pptxParserContext;
        private readonly SlideContentLocator _slideContentLocator;
        private readonly IllustrationWithoutTextBoxProcessor _illustrationWithoutTextBoxProcessor;
        private readonly DiagramContentProcessor _diagramProcessor;
        private readonly TableContentProcessor _tableProcessor;
        private readonly ChartProcessor _chartProcessor;
        private readonly EmbeddedFileProcessor _embeddedFileProcessor;

        public GraphicFrameProcessor(PowerPointParserContext pptxParserContext, 
            SlideContentLocator slideContentLocator,
            IllustrationWithoutTextBoxProcessor illustrationWithoutTextBoxProcessor, 
            DiagramContentProcessor diagramProcessor, 
            TableContentProcessor tabletProcessor, 
            ChartProcessor chartProcessor, 
            EmbeddedFileProcessor embeddedFileProcessor)
        {
            _pptxParserContext = pptxParserContext;
            _illustrationWithoutTextBoxProcessor = illustrationWithoutTextBoxProcessor;
            _diagramProcessor = diagramProcessor;
            _tableProcessor = tabletProcessor;
            _chartProcessor = chartProcessor;
            _slideContentLocator = slideContentLocator;
            _embeddedFileProcessor = embeddedFileProcessor;
        }       

        /// <summary>
        /// The steps run in a fixed order and do not depend on each other, so a frame holding both
        /// a table and a chart has both processed, table first.
        /// </summary>
        public void Process(GraphicFrame graphicFrame, SlideContentVisitor visitor)
        {
            // Nothing in the frame is processed inside a non-translatable master view, not even
            // its illustration properties.
            if (_slideContentLocator.IsInsideNonTranslatableMasterView)
            {
                return;
            }            

            ProcessIllustrationProperties(graphicFrame);
            ProcessTable(graphicFrame); 
            ProcessDiagram(graphicFrame);
            ProcessChart(graphicFrame, visitor);
            ProcessEmbeddedObject(graphicFrame);
        }

        private void ProcessIllustrationProperties(GraphicFrame graphicFrame)
        {
            // An empty frame, with no diagram, chart, table or embedded object, gets no
            // illustration processing.
            if (!graphicFrame.IsEmpty)
            {
                _illustrationWithoutTextBoxProcessor.ProcessIllustrationWithoutTextBox(graphicFrame);
            }
        }

        private void ProcessDiagram(GraphicFrame graphicFrame)
        {
            if (graphicFrame.Diagram != null)
            {
                // The diagram processor receives the frame itself as well as the diagram.
                _diagramProcessor.Process(graphicFrame.Diagram, graphicFrame);
            }
        }

        private void ProcessTable(GraphicFrame graphicFrame)
        {
            if (graphicFrame.Table != null)
            {
                _tableProcessor.Process(graphicFrame.Table);
            }
        }

        private void ProcessChart(GraphicFrame graphicFrame, SlideContentVisitor visitor)
        {
            if (graphicFrame.Chart != null)
            {
                _chartProcessor.ProcessChart(graphicFrame.Chart, visitor);
            }
        }

        private void ProcessEmbeddedObject(GraphicFrame graphicFrame)
        {
            var embeddedObject = graphicFrame.EmbeddedObject;

            if (embeddedObject == null)
            {
                return;
            }

            // With this setting off, embedded workbooks are skipped whatever their path or
            // extension.
            if (!_pptxParserContext.Settings.CommonSettings.ExtractEmbeddedExcel)
            {
                return;
            }

            // Only a Mode of exactly "External" is skipped. The comparison is ordinal and
            // case-sensitive, so any other value, including null, goes on to the extension check.
            if (embeddedObject.Mode == "External")
            {
                return;
            }

            // Path.GetExtension keeps the leading dot, so "embeddings/Sheet1.XLSX" yields ".XLSX";
            // a path without an extension yields an empty string.
            var fileExtension = Path.GetExtension(embeddedObject.FullPath);

            // The match ignores case, so ".XLSX" matches a listed ".xlsx".
            if (!Constants.SubContentConstants.SupportedEmbeddedExcelFileExtensions.Contains(fileExtension, System.StringComparer.InvariantCultureIgnoreCase))
            {
                return;
            }            

            _embeddedFileProcessor.Process(embeddedObject.FullPath, embeddedObject.RelativePath, "Embedded Content SpreadsheetML v. 1");
        }
    }
}
