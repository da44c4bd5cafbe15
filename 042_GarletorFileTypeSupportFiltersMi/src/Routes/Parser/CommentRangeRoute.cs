/*
 * Handles comment range start and end markers that carry an id attribute. Each marker first
 * updates the comment parser context and makes sure the comments file has been processed. Its path
 * then depends on whether an enclosing paragraph scope exists. Inside a paragraph, the marker is
 * marked handled: in translation-extraction mode it goes to the range consumer, and otherwise a
 * start marker creates and registers a comment. An end marker records where the range ends. It
 * then either structures a paragraph unit for translation, or merges nested comments and removes
 * the comment from the context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Comment;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class CommentRangeRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _docxParserContext;
		private readonly EntityScopeContext _entityScopeContext;
		private readonly CommentParserContext _commentParserContext;
		private readonly CommentRangeConsumer _commentRangeConsumer;
		private readonly CreateDrarovexCommentConsumer _createDrarovexCommentConsumer;
		private readonly MergeNestedDrarovexCommentsConsumer _mergeNestedDrarovexCommentsConsumer;
		private readonly CommentFileProcessorService _commentFileProcessorService;
		private readonly StructureParagraphUnitForCommentConsumer _structureParagraphUnitForCommentConsumer;

		public CommentRangeRoute(DocxParserContext docxParserContext,
			EntityScopeContext entityScopeContext, CommentParserContext commentParserContext,
			CommentFileProcessorService commentFileProcessorService, CommentRangeConsumer commentRangeConsumer,
			CreateDrarovexCommentConsumer createDrarovexCommentConsumer, MergeNestedDrarovexCommentsConsumer mergeNestedDrarovexCommentsConsumer,
			StructureParagraphUnitForCommentConsumer structureParagraphUnitForCommentConsumer)
		{
			_docxParserContext = docxParserContext;
			_entityScopeContext = entityScopeContext;
			_commentParserContext = commentParserContext;
			_commentRangeConsumer = commentRangeConsumer;
			_createDrarovexCommentConsumer = createDrarovexCommentConsumer;
			_mergeNestedDrarovexCommentsConsumer = mergeNestedDrarovexCommentsConsumer;
			_commentFileProcessorService = commentFileProcessorService;
			_structureParagraphUnitForCommentConsumer = structureParagraphUnitForCommentConsumer;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == Constants.TagConstants.Ename_CommentRangeStart
				   || entity.Name == Constants.TagConstants.Ename_CommentRangeEnd;
		}

		public void Handle(Entity entity)
		{
			var commentIdAttribute = entity.GetAttributeByName(Constants.TagConstants.Aname_Id);
			// A marker without an id is skipped entirely, so it neither updates the context nor
			// triggers processing of the comments file.
			if (commentIdAttribute.IsEmpty())
			{
				return;
			}

			var commentId = commentIdAttribute.Value;
			_commentParserContext.SetMarkerInsideCommentRange(entity.Name);
			ProcessCommentFile();

			var extractCommentForTranslation = _docxParserContext.CommonSettings.ExtractCommentsForTranslation;
			// A null result from PreviousScope means no paragraph scope was found, and the marker
			// is treated as lying outside a paragraph.
			var isCommentRangeStartOutsideParagraph = _entityScopeContext.PreviousScope(Constants.TagConstants.Ename_Paragraph) == null;
			if (isCommentRangeStartOutsideParagraph)
			{
				ProcessCommentRangeStartOutsideParagraph(entity, commentId);
			}
			else
			{
				// Only markers inside a paragraph are marked handled; markers outside a paragraph
				// are left for later routes.
				_docxParserContext.SetEntityHandled();
				if (extractCommentForTranslation)
				{
					// In translation mode, the range consumer takes both start and end markers
					// inside a paragraph, and the end-marker steps below are not reached for them.
					_commentRangeConsumer.Consume(entity);
					return;
				}

				if (entity.Name == Constants.TagConstants.Ename_CommentRangeStart)
				{
					// The consumer is called here with true, and the helper then calls it again
					// for the same id with false.
					_createDrarovexCommentConsumer.Consume(commentIdAttribute.Value, true);
					SetCommentRangeStartPositionAndAddCommentRange(commentId, false);
					return;
				}
			}

			// Reached by every marker outside a paragraph, and by an end marker inside a paragraph
			// when not in translation mode; start markers stop here.
			if (entity.Name != Constants.TagConstants.Ename_CommentRangeEnd)
			{
				return;
			}

			SetCommentRangeEndPositionAndAddCommentRange(commentId, isCommentRangeStartOutsideParagraph);
			if (extractCommentForTranslation)
			{
				_structureParagraphUnitForCommentConsumer.Consume(commentId);
				return;
			}

			// Outside translation mode, nested comments are merged before the comment is removed,
			// and only this path resets the start-outside-paragraph flag.
			_mergeNestedDrarovexCommentsConsumer.Consume(commentId);
			_commentParserContext.RemoveComment(commentId);

			_commentParserContext.CommentRangeStartIsOutsideParagraph = false;
		}

		private void SetCommentRangeEndPositionAndAddCommentRange(string commentId, bool isOutsideParagraph)
		{
			_commentParserContext.AddCommentRangeId(commentId);
			_commentParserContext.CommentRangeEndIsOutsideParagraph = isOutsideParagraph;
		}

		private void ProcessCommentFile()
		{
			// The HasProcessed guard makes the comments file load once for this service, however
			// many markers follow.
			if (!_commentFileProcessorService.HasProcessed)
			{
				_commentFileProcessorService.Process();
			}
		}

		private void ProcessCommentRangeStartOutsideParagraph(Entity entity, string commentId)
		{
			if (entity.Name != Constants.TagConstants.Ename_CommentRangeStart)
			{
				return;
			}

			// Outside a paragraph, the start flag defaults to true and the marker's id also
			// becomes the context's current comment id.
			SetCommentRangeStartPositionAndAddCommentRange(commentId);
			_commentParserContext.CommentId = commentId;
		}

		private void SetCommentRangeStartPositionAndAddCommentRange(string commentId, bool commentRangeStartOutsideParagraph = true)
		{
			_commentParserContext.CommentRangeStartIsOutsideParagraph = commentRangeStartOutsideParagraph;
			_commentParserContext.AddCommentRangeId(commentId);
			_createDrarovexCommentConsumer.Consume(commentId, false);
		}
	}
}
