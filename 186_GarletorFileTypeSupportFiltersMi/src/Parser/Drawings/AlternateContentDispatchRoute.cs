/*
 * Recognises mc:AlternateContent elements. For each match it passes the entity's type and the
 * alternate-content route configuration to the active dispatch service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    class AlternateContentDispatchRoute : IRoute<Entity>
    {
        private readonly AlternateContentDispatchConfiguration _configuration;
        private readonly ActiveDispatchRoutesService _dispatch;

        public AlternateContentDispatchRoute(ActiveDispatchRoutesService dispatch, AlternateContentDispatchConfiguration configuration)
        {
            _dispatch = dispatch;
            _configuration = configuration;
        }

        public bool CanHandle(Entity entity)
        {
            // The comparison uses the full qualified name, so the element matches only under the
            // mc prefix. Start and end tags both pass, because no tag kind is checked.
            if (entity.Name != "mc:AlternateContent")
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            _dispatch.Process(entity.EntityType, _configuration);
        }
    }
}
