/*
 * Routes any notesMaster tag to the notes master route set. It passes the entity's type and the
 * route configuration to ActiveDispatchRoutesService, which decides what to do with them.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.NotesMaster
{
    internal class NotesMasterDispatchRoute : IRoute<Entity>
    {
        private readonly NotesMasterDispatchConfiguration _notesMasterDispatchConfiguration;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

        public NotesMasterDispatchRoute(NotesMasterDispatchConfiguration notesMasterDispatchConfiguration, ActiveDispatchRoutesService activeDispatchRoutesService)
        {
            _notesMasterDispatchConfiguration = notesMasterDispatchConfiguration;
            _activeDispatchRoutesService = activeDispatchRoutesService;
        }

        public bool CanHandle(Entity entity)
        {
            // No start or end check is made here, so opening and closing notesMaster tags both
            // match; on the closing tag NotesMasterRoute matches as well.
            return entity.LocalNameIs("notesMaster");
        }

        public void Handle(Entity entity)
        {
            _activeDispatchRoutesService.Process(entity.EntityType, _notesMasterDispatchConfiguration);
        }
    }
}
