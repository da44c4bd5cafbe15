/*
 * Matches wpg:graphicFrame entities and passes each one's entity type, with the graphic frame
 * dispatch configuration, to the shared active dispatch service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class GraphicFrameDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly GraphicFrameDispatchConfiguration _configuration;

        public GraphicFrameDispatchRoute(ActiveDispatchRoutesService activeDispatch, GraphicFrameDispatchConfiguration configuration)
        {
            _activeDispatch = activeDispatch;
            _configuration = configuration;
        }

        public bool CanHandle(Entity entity)
        {
            // GraphicFrameRoute matches this same name.
            return entity.Name == "wpg:graphicFrame";
        }

        public void Handle(Entity entity)
        {
            // The parser context is not marked handled by this route.
            _activeDispatch.Process(entity.EntityType, _configuration);
        }
    }
}
