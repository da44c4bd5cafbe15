/*
 * Holds the shared state for writing modern comments, with one instance used by all routes and
 * writers in the container. It collects studio comments, file-level comments and comment authors,
 * and tracks the comment or reply currently being dispatched. GetCorrespondingParagraphUnit uses
 * that current item to find the translated paragraph unit for it.
 */
#region Using Directives

using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments;
using Garletor.FileTypeSupport.Framework.BilingualApi;

#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ModernComments
{
	internal class ModernCommentsWriterContext : CommentsWriterContextBase
	{
		private readonly List<Comment> _studioComments;
		private readonly List<Author> _commentAuthors;
		private readonly List<Comment> _fileLevelComments;

		public Comment CurrentComment { get; set; }
		public Comment CurrentReply { get; set; }
		public Author StudioAuthor { get; set; }
		public List<Comment> StudioComments => _studioComments;
		public List<Author> CommentAuthors => _commentAuthors;
		public List<Comment> FileLevelComments => _fileLevelComments;

		/// <summary>
		/// Matches authors by exact, case-sensitive name equality.
		/// </summary>
		internal bool ExistCommentAuthor(string name)
		{
			return _commentAuthors.Any(a => a.Name == name);
		}

		public ModernCommentsWriterContext()
		{
			_studioComments = new List<Comment>();
			_commentAuthors = new List<Author>();
			_fileLevelComments = new List<Comment>();
		}

		internal void AddCommentAuthor(Author author)
		{
			_commentAuthors.Add(author);
		}

		/// <summary>
		/// A current reply takes precedence over the current comment, so routes must clear
		/// CurrentReply before returning to a top-level comment. When no reply is set,
		/// CurrentComment must not be null.
		/// </summary>
		public override IParagraphUnit GetCorrespondingParagraphUnit()
		{
			if (CurrentReply != null)
			{
				return GetCorrespondingParagraphUnit(CurrentReply);
			}
			return GetCorrespondingParagraphUnit(CurrentComment);
		}

		/// <summary>
		/// Finds the first paragraph unit whose CommentId and CommentAuthorId metadata both equal
		/// the comment's ids, or returns null when none matches.
		/// </summary>
		private IParagraphUnit GetCorrespondingParagraphUnit(Comment comment)
		{
			var paragraphUnit =
				_paragraphUnits.FirstOrDefault(
					pu =>
					pu.GetDefaultContextMetadata("CommentId") == comment.Id &&
					pu.GetDefaultContextMetadata("CommentAuthorId") == comment.Author.Id);
			return paragraphUnit;
		}

		public void AddStudioComment(Comment comment)
		{
			_studioComments.Add(comment);
		}

		public void AddFileLevelComment(Comment fileLevelComment)
		{
			_fileLevelComments.Add(fileLevelComment);
		}

		public override bool ExistStudioComments()
		{
			return _studioComments.Count > 0;
		}

		public override bool ExistFileLevelComments()
		{
			return _fileLevelComments.Count > 0;
		}

		/// <summary>
		/// Removes only the first entry equal to the given comment; does nothing if it is absent.
		/// </summary>
		public void RemoveFileLevelComment(Comment comment)
		{
			_fileLevelComments.Remove(comment);
		}

		public void RemoveStudioComment(Comment comment)
		{
			_studioComments.Remove(comment);
		}
	}
}
