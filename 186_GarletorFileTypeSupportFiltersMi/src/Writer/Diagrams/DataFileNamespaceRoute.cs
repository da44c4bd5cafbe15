/*
 * Routes opening dgm:dataModel elements of diagram data files to the shared drawing-text namespace
 * service, which receives the element's namespace declarations through HandleXmlNamespaces.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Diagrams
{
    internal class DataFileNamespaceRoute : IRoute<Entity>
    {
        private readonly DrawingTextFileNamespacesService _drawingTextFileNamespacesService;

        public DataFileNamespaceRoute(DrawingTextFileNamespacesService drawingTextFileNamespacesService)
        {
            _drawingTextFileNamespacesService = drawingTextFileNamespacesService;
        }

        public bool CanHandle(Entity entity)
        {
            // The comparison uses the prefixed name exactly as written, and end tags are rejected,
            // so only the opening tag is passed on.
            if (entity.Name != "dgm:dataModel" || entity.IsEndTag())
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
