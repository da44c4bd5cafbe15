/*
 * Recognizes the opening tag of a slide layout's root element and passes it to the shared
 * namespaces service, which handles the XML namespaces declared on that tag.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideLayouts
{
    internal class SlideLayoutNamespacesRoute : IRoute<Entity>
    {
        private readonly DrawingTextFileNamespacesService _drawingTextFileNamespacesService;

        public SlideLayoutNamespacesRoute(DrawingTextFileNamespacesService drawingTextFileNamespacesService)
        {
            _drawingTextFileNamespacesService = drawingTextFileNamespacesService;
        }

        /// <summary>
        /// Both checks must pass. An sldLayout end tag returns false, and so does a start tag with
        /// any other name, so only the root's start tag reaches Handle.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("sldLayout") || !entity.IsStartTag())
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
