/*
 * Hands every notesStyle element to ActiveDispatchRoutesService together with the notes style
 * route set, so the paragraph property elements nested inside it are routed by
 * NotesStylesDispatchConfiguration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.NotesMaster
{
    internal class NotesStyleDispatchRoute : IRoute<Entity>
    {
        private readonly NotesStylesDispatchConfiguration _dispatchConfiguration;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

        public NotesStyleDispatchRoute(NotesStylesDispatchConfiguration dispatchConfiguration,
            ActiveDispatchRoutesService activeDispatchRoutesService)
        {
            _dispatchConfiguration = dispatchConfiguration;
            _activeDispatchRoutesService = activeDispatchRoutesService;
        }

        public bool CanHandle(Entity entity)
        {
            // There is no IsEndTag test, so both the start and end tags of notesStyle reach
            // Handle.
            if (!entity.LocalNameIs("notesStyle"))
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            // Passes the entity type so that Process can tell the opening tag from the closing
            // one.
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
