/*
 * Claims a notes element and hands further processing to ActiveDispatchRoutesService, together
 * with the notes route list from NotesDispatchConfiguration. The notes dispatcher registers this
 * route, and it is also the first entry in that route list.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Notes
{
  internal class NotesDispatchRoute : IRoute<MarkupReader.Entity>
  {
    private readonly NotesDispatchConfiguration _notesDispatchConfiguration;
    private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

    public NotesDispatchRoute(NotesDispatchConfiguration notesDispatchConfiguration, ActiveDispatchRoutesService activeDispatchRoutesService)
    {
      _notesDispatchConfiguration = notesDispatchConfiguration;
      _activeDispatchRoutesService = activeDispatchRoutesService;
    }

    public bool CanHandle(MarkupReader.Entity entity)
    {
      // The match uses the local name alone, so both the start tag and the end tag of a notes
      // element are claimed.
      if (entity.LocalNameIs(NotesConstants.NotesTag))
      {
        return true;
      }

      return false;
    }

    public void Handle(MarkupReader.Entity entity)
    {
      // Only the entity's type and the route list are passed on; the entity itself is not
      // forwarded.
      _activeDispatchRoutesService.Process(entity.EntityType, _notesDispatchConfiguration);
    }
  }
}
