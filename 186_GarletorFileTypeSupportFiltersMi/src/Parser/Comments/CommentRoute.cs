/*
 * Handles each cm element of a slide comment list, across its start and end tags. The start tag
 * fills the shared current comment with the author, date and index taken from its attributes.
 * While the element is open, other routes that share the same CommentsContext add the text and the
 * time zone bias. The end tag emits the comment through CommentParagraphUnitService and resets the
 * context for the next one, so the emitted comment is complete only if the nested elements come
 * before the closing tag.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;
using System;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments
{
	internal class CommentRoute : IRoute<Entity>
	{
		private readonly CommentsContext _commentsContext;
		private readonly CommentParagraphUnitService _commentParagraphUnitService;
		private readonly PowerPointParserContext _pptxParserContext;

		public CommentRoute(CommentsContext commentsContext, CommentParagraphUnitService commentParagraphUnitService, PowerPointParserContext pptxParserContext)
		{
			_commentsContext = commentsContext;
			_commentParagraphUnitService = commentParagraphUnitService;
			_pptxParserContext = pptxParserContext;
		}

		public bool CanHandle(Entity entity)
		{
			//First comes the author of that comment (<cm authorId="0">)
			//Then the content of that comment (which comes as an element text). ( <text>text translation</text>)
			return entity.LocalNameIs("cm");
		}

		public void Handle(Entity entity)
		{
			if (entity.IsStartTag())
			{
				SetCommentAuthor(entity);
				SetCommentDate(entity);
				SetCommentId(entity);
			}
			else if (entity.IsEndTag())
			{
				OutputCurrentComment();
			}
		}

		private void OutputCurrentComment()
		{
			// The settings decide whether the comment is emitted as translatable source text or as
			// a framework comment attached to a unit.
			if (_pptxParserContext.Settings.CommonSettings.ExtractComments)
			{
				_commentParagraphUnitService.OutputTranslatableComment(_commentsContext.CurrentComment);
			}
			else
			{
				_commentParagraphUnitService.OutputStudioComment(_commentsContext.CurrentComment);
			}
			// Resetting after output stops this comment's fields from carrying over into the next
			// cm element.
			_commentsContext.PrepareNewComment();
		}

		private void SetCommentAuthor(Entity entity)
		{
			string authorIdAttributeValue = entity.GetAttributeValue(CommentsConstants.CommentAuthorIdAttribute);
			// int.Parse throws FormatException for a non-numeric value and ArgumentNullException
			// when the attribute value is null.
			int authorId = int.Parse(authorIdAttributeValue, NumberStyles.Integer, CultureInfo.InvariantCulture);
			_commentsContext.CurrentComment.Author.Id = authorId;

			if (_pptxParserContext.Settings.CommonSettings.ExtractComments == false)
			{
				// The full author is looked up only when comments are emitted as framework
				// comments, because that path reads the author's name; the translatable path
				// records only the id.
				var author = _commentsContext.GetAuthorById(authorId);
				_commentsContext.CurrentComment.Author = author;
			}
		}

		private void SetCommentDate(Entity entity)
		{
			string commentDateAttributeValue = entity.GetAttributeValue(CommentsConstants.CommentDateAttribute);
			_commentsContext.CurrentComment.Date = DateTime.Parse(commentDateAttributeValue, CultureInfo.InvariantCulture);
		}

		private void SetCommentId(Entity entity)
		{
			string commentIdxValue = entity.GetAttributeValue(CommentsConstants.CommentIdxAttribute);
			_commentsContext.CurrentComment.CommentId = int.Parse(commentIdxValue, NumberStyles.Integer, CultureInfo.InvariantCulture);
		}
	}
}
