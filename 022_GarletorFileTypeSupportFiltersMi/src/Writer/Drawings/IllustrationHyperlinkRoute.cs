/*
 * Sends DrawingML hlinkClick opening elements to the hyperlink writer, together with the current
 * illustration file's hyperlink units that belong to the current illustration id.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings
{
    internal class IllustrationHyperlinkRoute : IRoute<Entity>
    {
        private readonly DrawingWriterContext _drawingWriterContext;
        private readonly IllustrationHyperlinkWriterService _illustrationHyperlinkWriterService;
        public IllustrationHyperlinkRoute(DrawingWriterContext drawingWriterContext,
            IllustrationHyperlinkWriterService illustrationHyperlinkWriterService)
        {
            _drawingWriterContext = drawingWriterContext;
            _illustrationHyperlinkWriterService = illustrationHyperlinkWriterService;
        }

        public bool CanHandle(Entity entity)
        {
            // Only the opening hlinkClick element is taken, so each hyperlink is built once and
            // never again for its end tag.
            if (!entity.LocalNameIs("hlinkClick") || entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // Depends on the shared context already holding the current illustration id and file
            // name when the element is reached.
            var drawingId = _drawingWriterContext.CurrentIllustrationId;
            var hyperlinkParagraphUnits = _drawingWriterContext.GetHyperlinkParagraphUnits(drawingId);
            _illustrationHyperlinkWriterService.WriteHyperlinkEntity(entity, hyperlinkParagraphUnits);
        }
    }
}
