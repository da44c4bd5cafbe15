/*
 * Tracks the comment element being read. A start tag with an id records the id, and the author and
 * date when present, on the comment parser context, and subscribes to reference-content events.
 * The end tag clears the id and unsubscribes. While subscribed, each reference content that lies
 * inside a run and contains an annotation reference adds its retrieved text to the paragraph
 * metadata. The new text goes after the text already stored under the same key.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class CommentRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _parserContext;
		private readonly CommentParserContext _commentContext;
		private readonly ReferenceContentContext _referenceContentContext;

		public CommentRoute(DocxParserContext parserContext, CommentParserContext commentContext, ReferenceContentContext referenceContentContext)
		{
			_parserContext = parserContext;
			_commentContext = commentContext;
			_referenceContentContext = referenceContentContext;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == Constants.TagConstants.Ename_Comment;
		}

		public void Handle(Entity entity)
		{
			if (entity.EntityType == EntityType.StartTag)
			{
				var commentIdAttribute = entity.GetAttributeByName(Constants.TagConstants.Aname_Id);
				// A start tag without an id returns before subscribing, so its content adds no
				// metadata.
				if (commentIdAttribute.IsEmpty())
				{
					return;
				}

				var commentAuthorAttribute = entity.GetAttributeByName(Constants.TagConstants.Aname_Author);
				var commentDateAttribute = entity.GetAttributeByName(Constants.TagConstants.Aname_Date);
				_commentContext.CommentId = commentIdAttribute.Value;
				if (!commentAuthorAttribute.IsEmpty())
				{
					_commentContext.SetCommentAuthor(commentAuthorAttribute.Value);
				}

				if (!commentDateAttribute.IsEmpty())
				{
					var commentDate = commentDateAttribute.Value;
					_commentContext.SetCommentDate(commentDate);
				}

				// Removing the handler before adding it keeps one subscription even if two start
				// tags arrive without an end tag; removing a handler that is not attached changes
				// nothing.
				_referenceContentContext.ReferenceContentProcessed -= ReferenceContentProcessed;
				_referenceContentContext.ReferenceContentProcessed += ReferenceContentProcessed;
			}
			else if (entity.EntityType == EntityType.EndTag)
			{
				_commentContext.CommentId = null;
				_referenceContentContext.ReferenceContentProcessed -= ReferenceContentProcessed;
			}
		}

		private void ReferenceContentProcessed(ReferenceContent referenceContent)
		{
			var isReferenceContentInsideAnnotationRef =
				referenceContent.Entities.Any(entity => entity.Name == Constants.TagConstants.Ename_AnnotationRef);

			// Content outside a run is dropped even when it holds an annotation reference.
			if (referenceContent.IsOutsideOfRun) return;

			if (!isReferenceContentInsideAnnotationRef) return;

			// A missing value becomes an empty string, so the first stored piece is just the
			// retrieved text.
			var existingMetaData = _parserContext.GetMetaDataFromParagraph(Constants.Constants.Element_ReferenceContent) ??
								   string.Empty;
			var dataToStore = referenceContent.RetrievedContent.ToString();
			// Inserting the old metadata at index 0 puts it first: stored "ab" plus new "c" gives
			// "abc".
			dataToStore = dataToStore.Insert(0, existingMetaData);
			_parserContext.AddMetaDataToParagraph(Constants.Constants.Element_ReferenceContent, dataToStore);
		}
	}
}
