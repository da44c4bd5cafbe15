/*
 * Opens dispatch for the Word settings part. When the root w:settings entity arrives, the route
 * marks it handled in the shared parser context. It then passes the entity's type, with the
 * settings dispatch configuration, to the active dispatch service. The routes enabled that way,
 * such as the colour scheme mapping route, then receive the elements inside settings.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.Settings
{
    internal class SettingsDispatchRoute
    {
        private readonly DocxParserProcessingContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly SettingsDispatchConfiguration _settingsDispatchConfiguration;

        public SettingsDispatchRoute(DocxParserProcessingContext context, ActiveDispatchRoutesService activeDispatch, SettingsDispatchConfiguration settingsDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _settingsDispatchConfiguration = settingsDispatchConfiguration;
        }

        public void Handle(Entity entity)
        {
            if (entity.Name != "w:settings")
            {
                return;
            }

            _context.SetEntityHandled();

            // Start and end tags of w:settings both reach dispatch, so the configured routes can
            // be switched on and off at the element's boundaries.
            _activeDispatch.Process(entity.EntityType, _settingsDispatchConfiguration);
        }
    }
}
