using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser
{
    /// <summary>
    /// Skips the content of an element no route handled: its start tag makes the not-handled
    /// configuration active, under which this route only follows the nesting of the elements
    /// inside (each start tag enters the configuration once more, each end tag leaves it once),
    /// so the element's end tag gives back the configuration that was active before it.
    /// </summary>
    internal class NotHandledElementRoute : IRoute<EntityNotHandled>, IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly NotHandledDispatchConfiguration _notHandledDispatchConfiguration;

        public NotHandledElementRoute(ActiveDispatchRoutesService activeDispatchRoutesService, NotHandledDispatchConfiguration notHandledDispatchConfiguration)
        {
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _notHandledDispatchConfiguration = notHandledDispatchConfiguration;
        }

        public bool CanHandle(EntityNotHandled notHandled)
        {
            return notHandled.Entity.IsStartTag();
        }

        public void Handle(EntityNotHandled notHandled)
        {
            _activeDispatchRoutesService.Process(notHandled.Entity.EntityType, _notHandledDispatchConfiguration);
        }

        public bool CanHandle(Entity entity)
        {
            return entity.IsStartTag() || entity.IsEndTag();
        }

        public void Handle(Entity entity)
        {
            _activeDispatchRoutesService.Process(entity.EntityType, _notHandledDispatchConfiguration);
        }
    }
}
