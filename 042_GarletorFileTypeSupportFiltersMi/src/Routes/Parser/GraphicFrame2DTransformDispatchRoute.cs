/*
 * Matches wpg:xfrm entities and passes each one's entity type, with the 2D transform dispatch
 * configuration, to the shared active dispatch service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class GraphicFrame2DTransformDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly GraphicFrame2DTransformDispatchConfiguration _configuration;

        public GraphicFrame2DTransformDispatchRoute(ActiveDispatchRoutesService activeDispatch, GraphicFrame2DTransformDispatchConfiguration configuration)
        {
            _activeDispatch = activeDispatch;
            _configuration = configuration;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "wpg:xfrm";
        }

        public void Handle(Entity entity)
        {
            // No SetEntityHandled call is made here, unlike the a:graphic and group dispatch
            // routes, so this route leaves the parser context unchanged.
            _activeDispatch.Process(entity.EntityType, _configuration);
        }
    }
}
