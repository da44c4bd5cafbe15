/*
 * Outputs paragraph units for diagram drawing text by reusing the Excel drawing text output
 * service and adding one diagram-specific step. Each paragraph unit gets the illustration file
 * name metadata, set to the data model file name of the diagram being processed. That diagram
 * comes from DiagramProcessorContext, so CurrentlyProcessedDiagram must be set before output
 * starts.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Processors;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams
{
    internal class DiagramParagraphUnitOutputService : XlsxDrawingTextParagraphUnitOutputService
    {
        private readonly DiagramProcessorContext _diagramProcessorContext;

        public DiagramParagraphUnitOutputService(Func<IBilingualContentHandler> contentHandler, 
            DiagramProcessorContext diagramProcessorContext, ISourceLanguageProvider sourceLanguageProvider, 
            DrawingTextContext drawingTextContext, ContextInfoContext contextInfoContext, GarletorFrameworkService garletorFrameworkService, 
            DrawingTextParagraphFormattingService paragraphFormattingService) 
                : base(contentHandler, sourceLanguageProvider, drawingTextContext, contextInfoContext, garletorFrameworkService, paragraphFormattingService)
        {
            _diagramProcessorContext = diagramProcessorContext;
        }

        protected override void SetSpecificDrawingTextMetadata(IParagraphUnit paragraphUnit)
        {
            // This uses the same metadata key and value source as the alt text service, so drawing
            // text and alt text from one diagram carry the same file name.
            paragraphUnit.SetDefaultContextMetadata(ExcelDrawingConstants.IllustrationFileNameMetaKey, _diagramProcessorContext.CurrentlyProcessedDiagram.DataModelFileName);
        }
    }
}
