/*
 * Recognizes graphicFrame elements. For any tag of that name, it marks the entity handled in the
 * shared DispatchContext and passes the entity type, together with
 * GraphicFrameDispatchConfiguration, to ActiveDispatchRoutesService, which switches the route set
 * that processes the frame.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class GraphicFrameDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly GraphicFrameDispatchConfiguration _dispatchConfiguration;

        public GraphicFrameDispatchRoute(
            DispatchContext dispatchContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            GraphicFrameDispatchConfiguration dispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }


        /// <summary>
        /// Only the local name is tested, so start and end tags both reach Handle. Handle forwards
        /// entity.EntityType, so the service receives the kind of tag as well.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs(ExcelDrawingConstants.GraphicFrameTag))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // The entity is marked handled before Process runs.
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
