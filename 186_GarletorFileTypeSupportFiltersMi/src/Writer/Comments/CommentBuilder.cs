/*
 * Formats one p:cm comment element from an author, a comment, and the index and position currently
 * held by the comments context. Segment-level and file-level comments share this layout and differ
 * only in which position pair they read. Callers advance the index and position in the context
 * between calls.
 */
using System;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments
{
	internal class CommentBuilder
	{
		private readonly CommentsWriterContext _commentsWriterContext;

		public CommentBuilder(
			CommentsWriterContext commentsWriterContext)
		{
			_commentsWriterContext = commentsWriterContext;
		}

		public string CreateSegmentLevelCommentEntity(Author commentAuthor, Comment studioComment)
		{
			// The index and position are only read here, not advanced. Two calls without updating
			// the context give the same idx and pos.
			return CreateCommentEntity(
				commentAuthor,
				studioComment,
				_commentsWriterContext.NextCommentIndex,
				_commentsWriterContext.NextXPosition,
				_commentsWriterContext.NextYPosition);
		}
		
		public string CreateFileLevelCommentEntity(Author commentAuthor, Comment fileLevelComment)
		{
			return CreateCommentEntity(
				commentAuthor,
				fileLevelComment,
				_commentsWriterContext.NextCommentIndex,
				_commentsWriterContext.NextXFileLevelPosition,
				_commentsWriterContext.NextYFileLevelPosition);
		}

		private static string CreateCommentEntity(
			Author commentAuthor,
			Comment studioComment,
			int nextCommentIndex,
			int nextXPosition,
			int nextYPosition)
		{
			var authorId = commentAuthor.Id;
			var commentDate = CreateCommentDate(studioComment.Date);
			// The content is placed into p:text as it stands.
			var comment = studioComment.Content;
			
			// The doubled braces keep the ext uri's braces literal within string.Format. The
			// threadingInfo always carries a time zone bias of 0.
			return string.Format(
				"<p:cm authorId=\"{0}\" " + 
				"dt=\"{1}\" " +
				"idx=\"{2}\">" +
				"<p:pos x=\"{3}\" y=\"{4}\"/>" +
				"<p:text>{5}</p:text>" +
				"<p:extLst>" +
				"<p:ext uri=\"{{C676402C-5697-4E1C-873F-D02D1690AC5C}}\">" +
				"<p15:threadingInfo xmlns:p15=\"http://schemas.microsoft.com/office/powerpoint/2012/main\" timeZoneBias=\"0\"/>" +
				"</p:ext>" +
				"</p:extLst>" +
				"</p:cm>", 
				authorId, commentDate, nextCommentIndex, nextXPosition, nextYPosition, comment);
		}
		
		/// <summary>
		/// Produces yyyy-MM-ddTHH:mm:ss.fff with 24-hour time, milliseconds and no offset. The
		/// invariant culture keeps digits and separators fixed whatever the thread culture.
		/// DateTime.Kind is not consulted.
		/// </summary>
		internal static string CreateCommentDate(DateTime commentDate)
		{
			return commentDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + 
			       "T" + 
			       commentDate.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture);
		}

	}
}
