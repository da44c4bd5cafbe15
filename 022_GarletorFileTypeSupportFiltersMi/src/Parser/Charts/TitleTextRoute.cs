/*
 * Gathers the text of a chart title's "tx" element into one paragraph unit. On the start tag it
 * creates a new container from the framework service, installs it in the drawing text context and
 * resets paragraph formatting. Routes that run between the tags can fill that container through
 * the shared contexts. On the end tag it reads the base container back and outputs it only if it
 * holds something.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
      internal class TitleTextRoute
    {
        private readonly DrawingTextContext _drawingTextContext;
        private readonly DrawingFormattingContext _drawingFormattingContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly ChartParagraphUnitOutputService _paragraphUnitOutputService;

        public TitleTextRoute(
            DrawingTextContext drawingTextContext,
            DrawingFormattingContext drawingFormattingContext,
            GarletorFrameworkService garletorFrameworkService,
            ChartParagraphUnitOutputService paragraphUnitOutputService)
        {
            _drawingTextContext = drawingTextContext;
            _drawingFormattingContext = drawingFormattingContext;
            _garletorFrameworkService = garletorFrameworkService;
            _paragraphUnitOutputService = paragraphUnitOutputService;
        }

        /// <summary>
        /// Only the "tx" start and end tags are acted on; all other entities are ignored.
        /// </summary>
        public void Handle(Entity entity)
        {
            if(!entity.LocalNameIs("tx"))
            {
                return;
            }
      
            // Each start tag replaces the drawing text context's container, so text from an
            // earlier title does not carry over.
            if(entity.IsStartTag())
            {
                var drawingTextContainer = _garletorFrameworkService.CreateContainer();
                _drawingTextContext.PrepareNewDrawingText(drawingTextContainer);

                _drawingFormattingContext.PrepareNewParagraphFormatting();
            }
            else if(entity.IsEndTag())
            {
                // Reads back the container that the start tag prepared.
                var textContainer = _drawingTextContext.GetBaseContainer();

                // exclude empty paragraphs
                if(textContainer.Any())
                {
                    _paragraphUnitOutputService.OutputDrawingTextParagraphUnit(textContainer);
                }
            }
        }
    }
}
