/*
 * Brackets a txBody element. On the start tag, a new container from GarletorFrameworkService is
 * handed to DrawingTextContext through PrepareNewDrawingText. On any other txBody entity, the
 * context's base container is read back. If that container holds anything, it is output as a
 * paragraph unit through TextBoxParagraphUnitOutputService.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class TextBodyRoute : IRoute<Entity>
    {
        private readonly DrawingTextContext _drawingTextContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly TextBoxParagraphUnitOutputService _textBoxParagraphUnitOutputService;

        public TextBodyRoute(DrawingTextContext drawingTextContext, GarletorFrameworkService garletorFrameworkService, TextBoxParagraphUnitOutputService textBoxParagraphUnitOutputService)
        {
            _drawingTextContext = drawingTextContext;
            _garletorFrameworkService = garletorFrameworkService;
            _textBoxParagraphUnitOutputService = textBoxParagraphUnitOutputService;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("txBody"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // The start tag only prepares the container and returns. Nothing is output at this
            // point.
            if (entity.IsStartTag())
            {
                var container = _garletorFrameworkService.CreateContainer();

                _drawingTextContext.PrepareNewDrawingText(container);

                return;
            }

            // Every txBody entity that is not a start tag reaches this point, the end tag
            // included.
            var paragraphDrawingTextContainer = _drawingTextContext.GetBaseContainer();

            // An empty container produces no paragraph unit, so a txBody with no collected content
            // emits nothing.
            if (paragraphDrawingTextContainer.Any())
            {
                _textBoxParagraphUnitOutputService.OutputDrawingTextParagraphUnit(paragraphDrawingTextContainer);
            }
        }
    }
}
