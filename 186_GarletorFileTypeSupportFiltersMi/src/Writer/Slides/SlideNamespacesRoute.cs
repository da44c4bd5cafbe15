/*
 * Passes the opening tag of each sld element to the namespace service, which handles that
 * element's XML namespace declarations. Closing tags and all other elements are ignored, so the
 * service is called once for each sld start tag that is dispatched.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Slides
{
    internal class SlideNamespacesRoute : IRoute<Entity>
    {
        private readonly DrawingTextFileNamespacesService _drawingTextFileNamespacesService;

        public SlideNamespacesRoute(DrawingTextFileNamespacesService drawingTextFileNamespacesService)
        {
            _drawingTextFileNamespacesService = drawingTextFileNamespacesService;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("sld") || !entity.IsStartTag())
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            // The entity is passed on unchanged, and this route keeps no state of its own.
            _drawingTextFileNamespacesService.HandleXmlNamespaces(entity);
        }
    }
}
