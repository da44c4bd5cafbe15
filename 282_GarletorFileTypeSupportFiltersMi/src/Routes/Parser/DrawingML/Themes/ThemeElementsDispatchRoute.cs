/*
 * Opens dispatch for the a:themeElements section of a DrawingML theme, one level below a:theme. A
 * matching entity is marked handled in the shared parser context. Its type is then given, with the
 * theme elements configuration, to the active dispatch service, which governs which routes apply
 * inside that section. Any other entity leaves the route unchanged.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML.Themes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML.Themes
{
    internal class ThemeElementsDispatchRoute
    {
        private readonly DocxParserProcessingContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly ThemeElementsDispatchConfiguration _themeElementsDispatchConfiguration;

        public ThemeElementsDispatchRoute(DocxParserProcessingContext context, ActiveDispatchRoutesService activeDispatch, ThemeElementsDispatchConfiguration themeElementsDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _themeElementsDispatchConfiguration = themeElementsDispatchConfiguration;
        }

        public void Handle(Entity entity)
        {
            if (entity.Name != "a:themeElements")
            {
                return;
            }

            // The handled flag is set first so that the context records the claim before dispatch
            // changes which routes are active.
            _context.SetEntityHandled();
            // The start and end tags of a:themeElements both pass through here, so dispatch sees
            // both boundaries of the section.
            _activeDispatch.Process(entity.EntityType, _themeElementsDispatchConfiguration);
        }
    }
}
