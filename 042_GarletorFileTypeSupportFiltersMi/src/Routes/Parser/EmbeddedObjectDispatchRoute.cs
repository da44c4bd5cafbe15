/*
 * Matches w:object entities and passes their tag kind, with the embedded-object dispatch
 * configuration, to ActiveDispatchRoutesService.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class EmbeddedObjectDispatchRoute : IRoute<Entity>
	{
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly EmbeddedObjectDispatchConfiguration _embeddedObjectDispatchConfiguration;

		public EmbeddedObjectDispatchRoute(
			ActiveDispatchRoutesService activeDispatch,
			EmbeddedObjectDispatchConfiguration embeddedObjectDispatchConfiguration)
		{
			_activeDispatch = activeDispatch;
			_embeddedObjectDispatchConfiguration = embeddedObjectDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "w:object";
		}

		public void Handle(Entity entity)
		{
			// No parser context is injected into this route, so it does not mark the entity
			// handled before dispatching the way the docPr and drawing dispatch routes do.
			_activeDispatch.Process(entity.EntityType, _embeddedObjectDispatchConfiguration);
		}
	}
}
