/*
 * Appends the StudioAuthor to an existing comment authors list when no recorded author has its
 * name. It acts on the cmAuthorLst end tag, after CommentAuthorsRoute has recorded each cmAuthor
 * start tag, and is inactive when modern comments are enabled. The new author becomes the
 * context's StudioAuthor, so the comment routes use its Id.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments
{
	internal class CommentAuthorsListRoute: IRoute<Entity>
	{
		private readonly CommentsWriterContext _commentsWriterContext;
		private readonly PresentationWriterContext _presentationWriterContext;

		public CommentAuthorsListRoute(
			CommentsWriterContext commentsWriterContext, 
			PresentationWriterContext presentationWriterContext)
		{
			_commentsWriterContext = commentsWriterContext;
			_presentationWriterContext = presentationWriterContext;
		}

		public bool CanHandle(Entity entity)
		{
			if (_presentationWriterContext.IsModernComentsFeatureEnabled || 
				!entity.LocalNameIs("cmAuthorLst") || 
				!entity.IsEndTag())
				return false;
			
			return true;
		}
		
		public void Handle(Entity entity)
		{
			// No handled flag is set here, so CommentsFallbackWriterRoute's CanHandle still
			// returns true and it copies the closing tag itself.
			WriteCommentAuthorEntity();	
		}

		private void WriteCommentAuthorEntity()
		{
			var studioAuthor = _commentsWriterContext.StudioAuthor;

			// Skip when the context already holds an author of that name; in that case
			// CommentAuthorsRoute has already adopted that author and rewritten its tag.
			if(_commentsWriterContext.ExistCommentAuthor(studioAuthor.Name))
				return;
			
			var authorEntity = CreateCommentAuthorEntity(studioAuthor); 
			_commentsWriterContext.MarkupWriter.Write(authorEntity);
		}
		
		private string CreateCommentAuthorEntity(Author author)
		{
			// Takes the Id of the last author added, not the largest, plus one. For example,
			// authors recorded in the order 1, 2, 5 give 6. Last() needs at least one recorded
			// author.
			var newAuthorId = GetLastAuthorId() + 1;
			
			author.Id = newAuthorId;
			// The colour index is always Id - 1, so Id 6 gets 5. lastIdx counts every studio and
			// file-level comment still held by the context, for example 2 + 1 = 3.
			author.ColourIndex = newAuthorId - 1;
			author.NewLastIndex = _commentsWriterContext.StudioComments.Count +
			                      _commentsWriterContext.FileLevelComments.Count;

			_commentsWriterContext.AddCommentAuthor(author);
			_commentsWriterContext.StudioAuthor = author;
			
			// The name fills both the name attribute and the presence userId. Before insertion,
			// only double quotes are replaced with &quot;.
			return string.Format(
				"<p:cmAuthor id=\"{0}\" " +
				"name=\"{1}\" " +
				"initials=\"{2}\" " +
				"lastIdx=\"{3}\" " +
				"clrIdx=\"{4}\">" +
				"<p:extLst>" +
				"<p:ext uri=\"{{19B8F6BF-5375-455C-9EA6-DF929625EA0E}}\">" +
				"<p15:presenceInfo xmlns:p15=\"http://schemas.microsoft.com/office/powerpoint/2012/main\" userId=\"{1}\" providerId=\"None\"/>" +
				"</p:ext>" +
				"</p:extLst>" +
				"</p:cmAuthor>", 
				author.Id, author.Name.Replace("\"", "&quot;"), author.Initials.Replace("\"", "&quot;"), author.NewLastIndex, author.ColourIndex);
		}

		private int GetLastAuthorId()
		{
			return _commentsWriterContext.CommentAuthors.Last().Id;
		}
	}
}
