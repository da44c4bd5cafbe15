/*
 * Has the active dispatch service process each w:object entity's type with the embedded object
 * configuration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
  internal class EmbeddedObjectDispatchRoute
  {
    private readonly ActiveDispatchRoutesService _activeDispatch;
    private readonly EmbeddedObjectDispatchConfiguration _embeddedObjectDispatchConfiguration;

    public EmbeddedObjectDispatchRoute(ActiveDispatchRoutesService activeDispatch, EmbeddedObjectDispatchConfiguration embeddedObjectDispatchConfiguration)
    {
      _activeDispatch = activeDispatch;
      _embeddedObjectDispatchConfiguration = embeddedObjectDispatchConfiguration;
    }

    public void Handle(Entity entity)
    {
      // This route does not mark the entity handled itself, unlike the diagram dispatch routes.
      if (entity.Name != "w:object")
      {
        return;
      }

      _activeDispatch.Process(entity.EntityType, _embeddedObjectDispatchConfiguration);
    }
  }
}
