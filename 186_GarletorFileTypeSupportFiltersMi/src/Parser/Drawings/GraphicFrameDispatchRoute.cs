/*
 * Switches the dispatcher into graphic-frame mode. Any entity named graphicFrame, start or end tag
 * alike, makes ActiveDispatchRoutesService process that entity's type with
 * GraphicFrameDispatchConfiguration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    /// <summary>
    /// Handles the graphicFrame element.
    /// </summary>
    internal class GraphicFrameDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _dispatchService;
        private readonly GraphicFrameDispatchConfiguration _configuration;

        public GraphicFrameDispatchRoute(ActiveDispatchRoutesService dispatchService, GraphicFrameDispatchConfiguration configuration)
        {
            _dispatchService = dispatchService;
            _configuration = configuration;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("graphicFrame"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // Unlike GroupDispatchRoute, this route makes no SetEntityHandled call, so it does not
            // mark the entity as handled.
            _dispatchService.Process(entity.EntityType, _configuration);
        }
    }
}
