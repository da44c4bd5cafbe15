/*
 * Routes text content read while the "author" scope is open into the comments context, so the
 * author's name is stored as it is read. CanHandle requires both the open scope and a content
 * entity, and Handle only stores the value.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
	internal class AuthorRoute : IRoute<Entity>
	{
		private readonly CommentsContext _commentsContext;
		private readonly EntityScopeContext _entityScopeContext;

		public AuthorRoute(CommentsContext commentsContext, EntityScopeContext entityScopeContext)
		{
			_commentsContext = commentsContext;
			_entityScopeContext = entityScopeContext;
		}

		public bool CanHandle(Entity entity)
		{
			return _entityScopeContext.IsInScope("author") && entity.EntityType == EntityType.Content;
		}

		public void Handle(Entity entity)
		{
			// The raw entity value is passed on unchanged, with no trimming or conversion applied
			// here.
			_commentsContext.StoreAuthor(entity.Value);
		}
	}
}
