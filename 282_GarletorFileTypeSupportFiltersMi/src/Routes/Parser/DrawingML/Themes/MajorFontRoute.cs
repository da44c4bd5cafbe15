/*
 * Feeds the theme's major font scheme. The a:majorFont element and any entity seen while it is in
 * scope are marked handled and passed, along with ThemeContext.MajorFontScheme, to the font scheme
 * service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML.Themes
{
	internal class MajorFontRoute
	{
		private readonly ThemeContext _themeContext;
		private readonly FontSchemeService _fontSchemeService;
		private readonly EntityScopeContext _entityScopeContext;
		private readonly DocxParserProcessingContext _docxParserProcessingContext;

		public MajorFontRoute(
			ThemeContext themeContext,
			FontSchemeService fontSchemeService,
			EntityScopeContext entityScopeContext,
			DocxParserProcessingContext docxParserProcessingContext)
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

			_docxParserProcessingContext.SetEntityHandled();
			// The scheme object is read from the theme context on every call, so the service
			// always works on whatever MajorFontScheme holds at that moment.
			var majorFontScheme = _themeContext.MajorFontScheme;
			_fontSchemeService.Process(entity, majorFontScheme);
		}

		private bool CanHandle(Entity entity)
		{
			// This is the same test the paragraph properties route uses: a non-null PreviousScope
			// for a:majorFont counts as being inside it, so child entities reach the service as
			// well.
			return entity.Name == "a:majorFont" || _entityScopeContext.PreviousScope("a:majorFont") != null;
		}
	}
}
