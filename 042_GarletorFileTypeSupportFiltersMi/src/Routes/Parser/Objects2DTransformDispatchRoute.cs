/*
 * Handles DrawingML 2D transform entities. It marks each one handled on the shared
 * DocxParserContext, then passes its entity type with the Objects2DTransformDispatchConfiguration
 * to ActiveDispatchRoutesService. The route keeps no state beyond its injected services, so what
 * each entity type leads to lies in the dispatch service and configuration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class Objects2DTransformDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly Objects2DTransformDispatchConfiguration _objects2DTransformDispatchConfiguration;

        public Objects2DTransformDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch,
                                               Objects2DTransformDispatchConfiguration objects2DTransformDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _objects2DTransformDispatchConfiguration = objects2DTransformDispatchConfiguration;
        }


        public bool CanHandle(Entity entity)
        {
            // No start-tag check is made, so every entity type carrying the transform name is
            // dispatched, each with its own EntityType.
            return entity.Name == EntityName.DrawingML.A_Xfrm;
        }

        public void Handle(Entity entity)
        {
            _context.SetEntityHandled();

            _activeDispatch.Process(entity.EntityType, _objects2DTransformDispatchConfiguration);
        }
    }
}
