/*
 * Claims a:clrScheme entities. Matching entities are flagged as handled on the parser context, and
 * their type is sent with the colour scheme dispatch configuration to the active dispatch service.
 * All other names return at once.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML.Themes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML.Themes
{
	internal class ColorSchemeDispatchRoute
	{
		private readonly DocxParserProcessingContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly ColorSchemeDispatchConfiguration _colorSchemeDispatchConfiguration;

		public ColorSchemeDispatchRoute(
			DocxParserProcessingContext context,
			ActiveDispatchRoutesService activeDispatch,
			ColorSchemeDispatchConfiguration colorSchemeDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_colorSchemeDispatchConfiguration = colorSchemeDispatchConfiguration;
		}

		public void Handle(Entity entity)
		{
			// Child colour elements of the scheme don't match this name, so they are not marked
			// handled here.
			if (entity.Name != "a:clrScheme")
			{
				return;
			}

			_context.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _colorSchemeDispatchConfiguration);
		}
	}
}
