/*
 * Captures the body of the comment currently being parsed. Each text node inside a text element is
 * converted with PptxTextConversionService and stored on the shared CommentsContext. CommentRoute
 * then reads it there when the enclosing cm element closes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments
{
	internal class CommentTextRoute : IRoute<Entity>
	{
		private readonly CommentsContext _commentsContext;
		private readonly PptxTextConversionService _pptxTextConversionService;
		private readonly EntityScopeContext _entityScopeContext;

		public CommentTextRoute(CommentsContext commentsContext, PptxTextConversionService pptxTextConversionService, EntityScopeContext entityScopeContext)
		{
			_commentsContext = commentsContext;
			_pptxTextConversionService = pptxTextConversionService;
			_entityScopeContext = entityScopeContext;
		}

		public bool CanHandle(Entity entity)
		{
			//First comes the author of that comment (<cm authorId="0">)
			//Then the content of that comment (which comes as an element text). ( <text>text translation</text>)

			bool isTextNode = entity.EntityType == EntityType.Text;
			if (isTextNode == false)
			{
				return false;
			}

			// Only text beneath a text element counts as comment content; all other text nodes are
			// rejected.
			bool hasValidParent = _entityScopeContext.HasParents(entity, CommentsConstants.CommentTextTag);
			if (hasValidParent == false)
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			// Each matching node replaces the stored content instead of appending to it.
			_commentsContext.CurrentComment.Content = _pptxTextConversionService.ConvertForward(entity.Value);
		}
	}
}
