/*
 * Route that matches a txBody entity and passes its EntityType and TextBodyDispatchConfiguration
 * to ActiveDispatchRoutesService.Process.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    internal class TextBodyDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly TextBodyDispatchConfiguration _textBodyDispatchConfiguration;

        public TextBodyDispatchRoute(
            ActiveDispatchRoutesService activeDispatchRoutesService,
            TextBodyDispatchConfiguration textBodyDispatchConfiguration)
        {
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _textBodyDispatchConfiguration = textBodyDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // The test is on the local name only, with no start-tag check, so both the opening and
            // closing txBody tags reach Handle.
            if (!entity.LocalNameIs("txBody")) return false;
            return true;
        }

        public void Handle(Entity entity)
        {
            // The configuration is injected here, but its route list is resolved only when Routes
            // is first called. That list contains this route, so construction avoids a resolution
            // loop.
            _activeDispatchRoutesService.Process(
                entity.EntityType,
                _textBodyDispatchConfiguration);
        }
    }
}
