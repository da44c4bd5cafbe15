/*
 * Opens dispatch for a DrawingML theme document. When an a:theme entity arrives, the route marks
 * it handled in the shared parser context. It then passes the entity's type, with the theme
 * dispatch configuration, to the active dispatch service. That service decides which child routes
 * become active for the start or end of the theme element.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML.Themes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML.Themes
{
    internal class ThemeDispatchRoute
    {
        private readonly DocxParserProcessingContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly ThemeDispatchConfiguration _themeDispatchConfiguration;

        public ThemeDispatchRoute(DocxParserProcessingContext context, ActiveDispatchRoutesService activeDispatch, ThemeDispatchConfiguration themeDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _themeDispatchConfiguration = themeDispatchConfiguration;
        }

        public void Handle(Entity entity)
        {
            if (entity.Name != "a:theme")
            {
                return;
            }

            // Entities with any other name return above without touching the context, which leaves
            // them for other routes to handle.
            _context.SetEntityHandled();

            // Only the entity type is passed on, so a start tag and an end tag of a:theme can
            // switch the configured child routes differently.
            _activeDispatch.Process(entity.EntityType, _themeDispatchConfiguration);
        }
    }
}
