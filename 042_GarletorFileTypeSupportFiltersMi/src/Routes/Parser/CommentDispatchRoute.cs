/*
 * Routes comment-named entities to the active dispatch service, using the comment dispatch
 * configuration and the entity's own type. It then marks the entity as handled on the parser
 * context, so it does not go on through normal parsing.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;
using TagConstants = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants.TagConstants;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class CommentDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly CommentDispatchConfiguration _configuration;

		public CommentDispatchRoute(DocxParserContext context,
			ActiveDispatchRoutesService activeDispatch, CommentDispatchConfiguration configuration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_configuration = configuration;
		}

		public bool CanHandle(Entity entity)
		{
			// No end-tag check is made, so both the opening and the closing comment tag are
			// dispatched, each with its own entity type.
			return entity.Name == TagConstants.Ename_Comment;
		}

		public void Handle(Entity entity)
		{
			_activeDispatch.Process(entity.EntityType, _configuration);
			_context.SetEntityHandled();
		}
	}
}
