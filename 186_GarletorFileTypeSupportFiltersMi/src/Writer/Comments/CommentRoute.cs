/*
 * Copies the author Id and index of each existing p:cm start tag onto the context's
 * CurrentComment, which must already be set. The tag is not marked handled, so
 * CommentsFallbackWriterRoute still copies it unchanged.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments
{
	internal class CommentRoute: IRoute<Entity>
	{
		private readonly CommentsWriterContext _commentsWriterContext;

		public CommentRoute(
			CommentsWriterContext commentsWriterContext)
		{
			_commentsWriterContext = commentsWriterContext;
		}

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("cm") || !entity.IsStartTag())
				return false;
			
			return true;
		}
		
		public void Handle(Entity entity)
		{
			SetAuthorId(entity);
			SetCommentId(entity);
		}

		private void SetAuthorId(Entity entity)
		{
			var attributeId = entity.GetAttributeValue("authorId");
			// Both attributes are parsed with the invariant culture. A value that isn't an integer
			// throws rather than defaulting.
			_commentsWriterContext.CurrentComment.Author.Id = int.Parse(attributeId, NumberStyles.Integer, CultureInfo.InvariantCulture);
		}

		private void SetCommentId(Entity entity)
		{
			var attributeId = entity.GetAttributeValue("idx");
			_commentsWriterContext.CurrentComment.CommentId = int.Parse(attributeId, NumberStyles.Integer, CultureInfo.InvariantCulture);
		}
	}
}
