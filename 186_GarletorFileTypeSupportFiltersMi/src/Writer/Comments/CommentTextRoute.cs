/*
 * Writes translated comment text back into a comments part. It takes an untyped entity under a
 * text element, finds the paragraph unit matching the current comment, writes that unit's
 * back-converted text through the shared markup writer, and starts a fresh Comment.
 * CurrentComment's id and author must already be set when the text entity arrives.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments
{
	internal class CommentTextRoute : IRoute<Entity>
	{
		private readonly CommentsWriterContext _commentsWriterContext;
		private readonly ParagraphUnitTextExtractor _paragraphUnitTextExtractor;
		private readonly DispatchContext _dispatchContext;
		private readonly EntityScopeContext _entityScopeContext;

		public CommentTextRoute(CommentsWriterContext commentsWriterContext, ParagraphUnitTextExtractor paragraphUnitTextExtractor,
			DispatchContext dispatchContext, EntityScopeContext entityScopeContext)
		{
			_commentsWriterContext = commentsWriterContext;
			_paragraphUnitTextExtractor = paragraphUnitTextExtractor;
			_dispatchContext = dispatchContext;
			_entityScopeContext = entityScopeContext;
		}

		public bool CanHandle(Entity entity)
		{
			// Only entities with EntityType.None are taken; typed entities are left for other
			// routes.
			if (entity.EntityType != EntityType.None)
			{
				return false;
			}

			if (!_entityScopeContext.HasParents(entity, "text"))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			var correspondingParagraphUnit = _commentsWriterContext.GetCorrespondingParagraphUnit();
			// If no unit matches, nothing is written and the entity is not marked handled.
			if (correspondingParagraphUnit == null)
			{
				return;
			}

			var convertedText = _paragraphUnitTextExtractor.ExtractBackwardConvertedTextInAttributeFromActiveParagraph(correspondingParagraphUnit);

			_commentsWriterContext.MarkupWriter.Write(convertedText);
			// The new Comment is created only after writing, so the lookup above still sees the
			// comment that owns this text.
			_commentsWriterContext.PrepareNewComment();

			_dispatchContext.SetEntityHandled();
		}
	}
}
