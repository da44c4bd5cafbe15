/*
 * Starts dispatch when a w:settings entity arrives. The entity is flagged as handled, and its
 * entity type is passed with SettingsDispatchConfiguration to ActiveDispatchRoutesService.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Settings
{
    internal class SettingsDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly SettingsDispatchConfiguration _settingsDispatchConfiguration;

        public SettingsDispatchRoute(
            DocxParserContext context, 
            ActiveDispatchRoutesService activeDispatch,
            SettingsDispatchConfiguration settingsDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _settingsDispatchConfiguration = settingsDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // This is an exact match on the prefixed name. Start and end tags of w:settings both
            // qualify, so Process is called once for each, with that tag's own EntityType.
            return entity.Name == "w:settings";
        }

        public void Handle(Entity entity)
        {
            _context.SetEntityHandled();
            // Only the entity type reaches the service, not the element itself or its attributes.
            _activeDispatch.Process(entity.EntityType, _settingsDispatchConfiguration);
        }
    }
}
