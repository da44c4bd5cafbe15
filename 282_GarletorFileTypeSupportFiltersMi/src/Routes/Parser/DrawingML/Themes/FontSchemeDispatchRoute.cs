/*
 * Claims a:fontScheme entities. A match is marked handled, and its entity type, together with the
 * font scheme dispatch configuration, goes to the active dispatch service's Process. Any other
 * name returns without changes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML.Themes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML.Themes
{
	internal class FontSchemeDispatchRoute
	{
		private readonly DocxParserProcessingContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly FontSchemeDispatchConfiguration _fontSchemeDispatchConfiguration;

		public FontSchemeDispatchRoute(
			DocxParserProcessingContext context,
			ActiveDispatchRoutesService activeDispatch,
			FontSchemeDispatchConfiguration fontSchemeDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_fontSchemeDispatchConfiguration = fontSchemeDispatchConfiguration;
		}

		public void Handle(Entity entity)
		{
			// Child elements such as a:majorFont have their own names and are not claimed here.
			if (entity.Name != "a:fontScheme")
			{
				return;
			}

			_context.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _fontSchemeDispatchConfiguration);
		}
	}
}
