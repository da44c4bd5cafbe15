/*
 * Stores the text and whitespace found inside a t element of a comment into CommentTextContext
 * after forward conversion. It also flags the current comment as a threaded-comment fallback when
 * the current author contains tc={.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
    internal class TextRoute : IRoute<Entity>
    {
		private readonly EntityScopeContext _entityScopeContext;
		private readonly CommentTextContext _commentTextContext;
        private readonly XlsxTextConversionService _xlsxTextConversionService;

        public TextRoute(EntityScopeContext entityScopeContext, CommentTextContext commentTextContext, XlsxTextConversionService xlsxTextConversionService)
		{
			_entityScopeContext = entityScopeContext;
			_commentTextContext = commentTextContext;
            _xlsxTextConversionService = xlsxTextConversionService;
        }

        public bool CanHandle(Entity entity)
		{
			// Tags and any other entity types are rejected; only character content and whitespace
			// can match.
			if (entity.EntityType != EntityType.Text && entity.EntityType != EntityType.WhiteSpace)
			{
				return false;
			}

			// The element test uses the innermost open element tracked by EntityScopeContext, not
			// the entity itself.
			var currentScope = _entityScopeContext.CurrentScope;

			if (!currentScope.LocalNameIs("t"))
			{
				return false;
			}

			return true;
		}
        
		public void Handle(Entity entity)
        {
            // Converted text, not the raw entity value, is what gets stored.
            string remapedText = _xlsxTextConversionService.ConvertForward(entity.Value);
            _commentTextContext.StoreText(remapedText);

            // The author check runs on every stored text piece, and this code only ever sets the
            // flag to true. Once one piece sets it, TextBodyRoute skips output for that comment.
            if (!string.IsNullOrEmpty(_commentTextContext.CurrentCommentAuthor) && _commentTextContext.CurrentCommentAuthor.Contains("tc={"))
            {
                _commentTextContext.CurrentComment.IsFallbackForThreadedComment = true;
            }
        }
    }
}
