/*
 * Reads each cmAuthor start tag of an existing authors list into an Author and records it in the
 * comments context. When an author's converted name equals the StudioAuthor's name, that author is
 * adopted as StudioAuthor. Its tag is then rewritten with a larger lastIdx and marked handled, so
 * the fallback route doesn't also copy the original. Other author tags pass through unchanged. The
 * route is inactive when modern comments are enabled.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments
{
	internal class CommentAuthorsRoute: IRoute<Entity>
	{
		private readonly CommentsWriterContext _commentsWriterContext;
		private readonly DispatchContext _dispatchContext;
		private readonly PptxTextConversionService _pptxTextConversionService;
		private readonly PresentationWriterContext _presentationWriterContext;

		public CommentAuthorsRoute(
			CommentsWriterContext commentsWriterContext, 
			DispatchContext dispatchContext,
			PptxTextConversionService pptxTextConversionService,
			PresentationWriterContext presentationWriterContext)
		{
			_commentsWriterContext = commentsWriterContext;
			_dispatchContext = dispatchContext;
			_pptxTextConversionService = pptxTextConversionService;
			_presentationWriterContext = presentationWriterContext;
		}

		public bool CanHandle(Entity entity)
		{
			if (_presentationWriterContext.IsModernComentsFeatureEnabled || 
				!entity.LocalNameIs("cmAuthor") || 
				entity.IsEndTag())
				return false;
			
			return true;
		}
		
		public void Handle(Entity entity)
		{
			// Every author is recorded, matched or not, so CommentAuthorsListRoute can derive the
			// next Id from the last one.
			var author = CreateAuthorFromEntity(entity);
			_commentsWriterContext.AddCommentAuthor(author);
			
			UpdateCommentAuthorEntity(entity, author);
		}

		private Author CreateAuthorFromEntity(Entity entity)
		{
			return new Author()
			{
				Id = GetAuthorId(entity),
				Name = GetAuthorName(entity),
				Initials = GetAuthorInitials(entity),
				OriginalLastIndex = GetAuthorLastIndex(entity),
				ColourIndex = GetAuthorClrIndex(entity)
			};
		}
		
		private static int GetAuthorId(Entity entity)
		{
			var attributeId = entity.GetAttributeValue("id");
			// The value is parsed with the invariant culture. An attribute value that isn't an
			// integer throws instead of being skipped. The same rule applies to lastIdx and
			// clrIdx.
			return int.Parse(attributeId, NumberStyles.Integer, CultureInfo.InvariantCulture);
		}
		
		private string GetAuthorName(Entity entity)
		{
			// The name goes through the forward text conversion before it is compared with the
			// StudioAuthor's name. The initials are kept as read.
			return _pptxTextConversionService.ConvertForward(entity.GetAttributeValue("name"));
		}

		private static string GetAuthorInitials(Entity entity)
		{
			return entity.GetAttributeValue("initials");
		}
		
		private static int GetAuthorLastIndex(Entity entity)
		{
			var attributeId = entity.GetAttributeValue("lastIdx");
			return int.Parse(attributeId, NumberStyles.Integer, CultureInfo.InvariantCulture);
		}
		
		private static int GetAuthorClrIndex(Entity entity)
		{
			var attributeId = entity.GetAttributeValue("clrIdx");
			return int.Parse(attributeId, NumberStyles.Integer, CultureInfo.InvariantCulture);
		}

		private void UpdateCommentAuthorEntity(Entity entity, Author author)
		{
			var studioAuthor = _commentsWriterContext.StudioAuthor;
			
			// Names are compared exactly, including case. On a mismatch this route leaves the tag
			// for the fallback route to copy unchanged.
			if(studioAuthor.Name != author.Name)
				return;
			
			var studioCommentsCount = _commentsWriterContext.StudioComments.Count;
			var fileLevelCommentsCount = _commentsWriterContext.FileLevelComments.Count;
			
			// For example, lastIdx 5 in the file with 2 studio comments and 1 file-level comment
			// gives 8.
			author.NewLastIndex = author.OriginalLastIndex + studioCommentsCount + fileLevelCommentsCount;
			
			// The edit goes to a copy, so the dispatched entity keeps its original attributes.
			var updatedEntity = entity.Clone();
			updatedEntity.SetAttribute("lastIdx", author.NewLastIndex.ToString());
			
			// From here on, the comment routes use this author, with the Id it has in the file,
			// for new comments.
			_commentsWriterContext.StudioAuthor = author;
			_commentsWriterContext.MarkupWriter.Write(updatedEntity.ToString());
			// Without this flag, CommentsFallbackWriterRoute would also write the original tag,
			// and the author would be duplicated.
			_dispatchContext.SetEntityHandled();
		}
	}
}
