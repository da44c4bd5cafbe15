/*
 * Routes the DrawingML minor font part of a theme to the font scheme service. An entity qualifies
 * when it is the a:minorFont element itself or when the scope context reports an enclosing
 * a:minorFont scope. Each qualifying entity is first marked as handled in the shared parser
 * context and then processed against the theme context's minor font scheme.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML.Themes
{
    internal class MinorFontRoute
    {
        private readonly ThemeContext _themeContext;
        private readonly FontSchemeService _fontSchemeService;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly DocxParserProcessingContext _docxParserProcessingContext;

        public MinorFontRoute(ThemeContext themeContext, FontSchemeService fontSchemeService, EntityScopeContext entityScopeContext, DocxParserProcessingContext docxParserProcessingContext)
        {
            _themeContext = themeContext;
            _fontSchemeService = fontSchemeService;
            _entityScopeContext = entityScopeContext;
            _docxParserProcessingContext = docxParserProcessingContext;
        }

        public void Handle(Entity entity)
        {
            if (!CanHandle(entity))
            {
                return;
            }

            // Marking the entity handled comes before processing, so the shared context already
            // reflects this route when the font scheme service runs.
            _docxParserProcessingContext.SetEntityHandled();

            var fontScheme = _themeContext.MinorFontScheme;
            _fontSchemeService.Process(entity, fontScheme);
        }

        private bool CanHandle(Entity entity)
        {
            // The second test lets the children of a:minorFont reach this route as well, not just
            // the opening element.
            return entity.Name == "a:minorFont" || _entityScopeContext.PreviousScope("a:minorFont") != null;
        }
    }
}
