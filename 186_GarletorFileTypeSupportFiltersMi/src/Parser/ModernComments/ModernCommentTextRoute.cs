/*
 * Feeds the text of a modern comment into ModernCommentsContext. It picks text and whitespace
 * entities whose enclosing scope is a t element, converts each value with
 * PptxTextConversionService.ConvertForward, and passes the result to SetCommentContent.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
	internal class ModernCommentTextRoute : IRoute<Entity>
	{
		private readonly EntityScopeContext _entityScopeContext;
		private readonly ModernCommentsContext _commentsContext;
		private readonly PptxTextConversionService _pptxTextConversionService;

		public ModernCommentTextRoute(EntityScopeContext entityScopeContext, ModernCommentsContext commentsContext, PptxTextConversionService pptxTextConversionService)
		{
			_entityScopeContext = entityScopeContext;
			_commentsContext = commentsContext;
			_pptxTextConversionService = pptxTextConversionService;
		}

		public bool CanHandle(Entity entity)
		{
			// Whitespace-only nodes are accepted alongside text, so spacing inside a t element
			// still reaches the comment.
			if (entity.EntityType != EntityType.Text && entity.EntityType != EntityType.Whitespace)
			{
				return false;
			}

			// The scope test uses the local name of EntityScopeContext.CurrentScope, so text
			// sitting directly under any other element, such as the run r itself, is ignored.
			if (!_entityScopeContext.CurrentScope.LocalNameIs("t"))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			_commentsContext.SetCommentContent(_pptxTextConversionService.ConvertForward(entity.Value));
		}
	}
}
