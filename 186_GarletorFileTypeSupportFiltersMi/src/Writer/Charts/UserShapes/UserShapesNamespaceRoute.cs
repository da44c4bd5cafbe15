/*
 * Picks out the opening userShapes element of a user shapes file and passes it to
 * DrawingTextFileNamespacesService to handle its XML namespace declarations.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Charts.UserShapes
{
    internal class UserShapesNamespaceRoute : IRoute<Entity>
    {
        private readonly DrawingTextFileNamespacesService _drawingTextFileNamespacesService;

        public UserShapesNamespaceRoute(DrawingTextFileNamespacesService drawingTextFileNamespacesService)
        {
            _drawingTextFileNamespacesService = drawingTextFileNamespacesService;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are rejected, so only the start tag of userShapes is handled; any element
            // with another local name returns false.
            if (entity.LocalName != "userShapes" || entity.IsEndTag())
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
