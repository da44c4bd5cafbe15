/*
 * Picks out the opening handoutMaster element of a handout master part and hands it to the shared
 * drawing-text namespace service, which processes its XML namespace declarations.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.HandoutMasters
{
    internal class HandoutMasterNamespaceRoute : IRoute<Entity>
    {
        private readonly DrawingTextFileNamespacesService _drawingTextFileNamespacesService;

        public HandoutMasterNamespaceRoute(DrawingTextFileNamespacesService drawingTextFileNamespacesService)
        {
            _drawingTextFileNamespacesService = drawingTextFileNamespacesService;
        }
        
        public bool CanHandle(Entity entity)
        {
            // Both conditions must hold: the local name must be handoutMaster and the entity must
            // be a start tag. The matching end tag and every other element therefore return false.
            if (!entity.LocalNameIs("handoutMaster") || !entity.IsStartTag())
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Namespace handling is left wholly to the service, which receives the root element
        /// entity.
        /// </summary>
        public void Handle(Entity entity)
        {
            _drawingTextFileNamespacesService.HandleXmlNamespaces(entity);
        }
    }
}
