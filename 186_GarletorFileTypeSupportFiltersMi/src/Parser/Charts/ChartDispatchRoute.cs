/*
 * Recognises a chart element and switches dispatch over to the chart routes. CanHandle accepts
 * only entities whose local name is "chart". Handle marks the entity handled in the shared
 * dispatch context, then passes its entity type and the chart route configuration to the active
 * routes service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
    class ChartDispatchRoute: IRoute<Entity>
    {        
        readonly DispatchContext _dispatchContext;
        readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        readonly ChartDispatchConfiguration _dispatchConfiguration;

        public ChartDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, ChartDispatchConfiguration dispatchConfiguration)
        {            
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        /// <summary>
        /// Only the local name is tested, so every other entity returns false and is left to other
        /// routes.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if(!entity.LocalNameIs("chart"))
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {            
            // The entity is marked handled before the nested chart routes are started for its
            // type.
            _dispatchContext.SetEntityHandled();                        
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }      
    }
}
