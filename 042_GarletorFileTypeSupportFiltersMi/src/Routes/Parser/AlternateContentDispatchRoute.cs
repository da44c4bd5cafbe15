/*
 * Marks an mc:AlternateContent entity handled on the parser context, then hands it to the
 * active-dispatch service together with the alternate-content dispatch configuration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class AlternateContentDispatchRoute : IRoute<Entity>
	{
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly DocxParserContext _context;
		private readonly AlternateContentDispatchConfiguration _alternateContentDispatchConfiguration;


		public AlternateContentDispatchRoute(
			DocxParserContext context, 
			ActiveDispatchRoutesService activeDispatch, 
			AlternateContentDispatchConfiguration alternateContentDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_alternateContentDispatchConfiguration = alternateContentDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			// The match is by name only, so both the opening and closing tags of the element reach
			// Handle.
			return entity.Name == "mc:AlternateContent";
		}

		public void Handle(Entity entity)
		{
			// Marking comes first. The service receives only the entity's type, not the entity
			// itself, along with the configuration.
			_context.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _alternateContentDispatchConfiguration);
		}
	}
}
