/*
 * Handles a diagram element: it copies the id of the illustration currently being parsed into the
 * diagram parser context as the current diagram id, then passes the element to the diagram file
 * processor service. Both contexts are shared with other consumers. The illustration context must
 * already hold a current illustration, otherwise reading its id fails.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.DrawingML
{
    internal class DiagramConsumer
    {
        private readonly DiagramFileProcessorService _diagramFileProcessorService;
        private readonly IllustrationParserContext _illustrationParserContext;
        private readonly DiagramParserContext _diagramParserContext;

        public DiagramConsumer(DiagramFileProcessorService diagramFileProcessorService, DiagramParserContext diagramParserContext, IllustrationParserContext illustrationParserContext)
        {
            _diagramFileProcessorService = diagramFileProcessorService;
            _diagramParserContext = diagramParserContext;
            _illustrationParserContext = illustrationParserContext;
        }

        public virtual void Consume(Entity diagramEntity)
        {
            // The id is stored before processing, so the shared context already names this diagram
            // while the processor runs.
            SetDiagramIdOnParserContext();
            _diagramFileProcessorService.Process(diagramEntity);
        }

        private void SetDiagramIdOnParserContext()
        {
            var currentIllustration = _illustrationParserContext.CurrentIllustration;
            _diagramParserContext.CurrentProcessedDiagramId = currentIllustration.Id;
        }
    }
}
