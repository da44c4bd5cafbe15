/*
 * Recognises the opening notes element of a notes part and hands it to the drawing-text namespace
 * service, which processes that element's XML namespace declarations.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Notes
{
    internal class NotesNamespaceRoute : IRoute<Entity>
    {
        private readonly DrawingTextFileNamespacesService _drawingTextFileNamespacesService;

        public NotesNamespaceRoute(DrawingTextFileNamespacesService drawingTextFileNamespacesService)
        {
            _drawingTextFileNamespacesService = drawingTextFileNamespacesService;
        }

        public bool CanHandle(Entity entity)
        {
            // Both conditions must hold: an end tag named notes, or a start tag with any other
            // name, returns false.
            if(!entity.LocalNameIs("notes") || !entity.IsStartTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            _drawingTextFileNamespacesService.HandleXmlNamespaces(entity);
        }
    }
}
