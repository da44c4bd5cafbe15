/*
 * Matches txBody elements by local name, ignoring the prefix, and passes the entity type with
 * ModernCommentTextBodyDispatchConfiguration to ActiveDispatchRoutesService.Process.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
	internal class ModernCommentTextBodyDispatchRoute : IRoute<Entity>
	{
		private readonly ModernCommentTextBodyDispatchConfiguration _textBodyDispatchConfiguration;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

		public ModernCommentTextBodyDispatchRoute(ModernCommentTextBodyDispatchConfiguration textBodyDispatchConfiguration, ActiveDispatchRoutesService activeDispatchRoutesService)
		{
			_textBodyDispatchConfiguration = textBodyDispatchConfiguration;
			_activeDispatchRoutesService = activeDispatchRoutesService;
		}

		public bool CanHandle(Entity entity)
		{
			// Entities of every type with this local name pass, so both the start and the end tag
			// of txBody reach Handle.
			return entity.LocalNameIs("txBody");
		}

		public void Handle(Entity entity)
		{
			// The configuration passed here contains this same route, so a txBody nested within a
			// text body is matched again.
			_activeDispatchRoutesService.Process(entity.EntityType, _textBodyDispatchConfiguration);
		}
	}
}
