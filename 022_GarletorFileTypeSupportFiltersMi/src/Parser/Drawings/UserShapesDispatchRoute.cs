/*
 * Claims userShapes elements. It marks each one as handled in the shared DispatchContext, then
 * passes the entity type and UserShapesDispatchConfiguration to
 * ActiveDispatchRoutesService.Process. UserShapesDispatcherConfiguration registers this route
 * directly on a dispatcher.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class UserShapesDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        /// <summary>
        /// Despite the drawing-style name, this field holds the userShapes configuration.
        /// </summary>
        private readonly UserShapesDispatchConfiguration _drawingDispatchConfiguration;

        public UserShapesDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, UserShapesDispatchConfiguration drawingDispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _drawingDispatchConfiguration = drawingDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Only the local name is tested, so the userShapes start tag and end tag both qualify.
            if (!entity.LocalNameIs("userShapes"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // The handled mark is set before Process and stays set even if Process throws.
            _dispatchContext.SetEntityHandled();

            _activeDispatchRoutesService.Process(entity.EntityType, _drawingDispatchConfiguration);
        }
    }
}
