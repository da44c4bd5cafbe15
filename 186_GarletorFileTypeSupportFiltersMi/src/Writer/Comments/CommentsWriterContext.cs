/*
 * Holds the state used while writing comments back. This covers comments to add, known authors,
 * file-level comments, the comment currently being read, and running positions and indices for new
 * comments. Routes fill in the current comment, look up its paragraph unit by comment and author
 * id, then call PrepareNewComment before the next one. Studio and file-level comments keep
 * separate position counters. Each counter advances by 96 on both axes and resets to its own
 * start, (10, 202) or (10, 394).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments
{
	internal class CommentsWriterContext : CommentsWriterContextBase
	{
		private readonly List<Comment> _studioComments;
		private readonly List<Author> _commentAuthors;
		private readonly List<Comment> _fileLevelComments;

		public int NextCommentIndex { get; private set; }

		public int NextXPosition { get; private set; }

		public int NextYPosition { get; private set; }

		public int NextXFileLevelPosition { get; private set; }

		public int NextYFileLevelPosition { get; private set; }

		public Comment CurrentComment { get; private set; }

		public Author StudioAuthor { get; set; }

		public List<Comment> StudioComments
		{
			get { return _studioComments; }
		}

		public List<Author> CommentAuthors
		{
			get { return _commentAuthors; }
		}

		public List<Comment> FileLevelComments
		{
			get { return _fileLevelComments; }
		}
		
		public CommentsWriterContext()
		{
			_studioComments = new List<Comment>();
			_commentAuthors = new List<Author>();
			_fileLevelComments = new List<Comment>();
			CurrentComment = new Comment();
			ResetStudioCommentPosition();
			ResetFileLevelCommentPosition();
		}
		
		public void PrepareNewComment()
		{
			CurrentComment = new Comment();
		}

		public override IParagraphUnit GetCorrespondingParagraphUnit()
		{
			// Returns the first unit whose CommentId and CommentAuthorId metadata, parsed as
			// invariant-culture integers, equal the current comment's id and author id. Returns
			// null if none match. Metadata that is not an integer makes int.Parse throw.
			return _paragraphUnits.FirstOrDefault(pu =>
				int.Parse(pu.GetDefaultContextMetadata("CommentId"), NumberStyles.Integer, CultureInfo.InvariantCulture) == CurrentComment.CommentId &&
				int.Parse(pu.GetDefaultContextMetadata("CommentAuthorId"), NumberStyles.Integer, CultureInfo.InvariantCulture) == CurrentComment.Author.Id);
		}

		public void AddStudioComment(Comment comment)
		{
			_studioComments.Add(comment);
		}

		public override bool ExistStudioComments()
		{
			return _studioComments.Count > 0;
		}

		/// <summary>
		/// Groups follow the order in which each slide id first appears, and comments inside a
		/// group keep their insertion order.
		/// </summary>
		public List<List<Comment>> GroupStudioCommentsByCorrespondingSlideId()
		{
			return _studioComments
				.GroupBy(c => c.CorrespondingSlideId)
				.Select(gr => gr.ToList()).ToList();
		}

		public void RemoveStudioComment(Comment studioComment)
		{
			// List.Remove drops only the first equal entry and does nothing if the comment is
			// absent.
			_studioComments.Remove(studioComment);
		}

		public void AddCommentAuthor(Author author)
		{
			_commentAuthors.Add(author);
		}

		public bool ExistCommentAuthor(string authorName)
		{
			// Names are compared with ordinal, case-sensitive string equality.
			return _commentAuthors.Count(a => a.Name == authorName) > 0;
		}

		public void IncrementStudioCommentPosition()
		{
			// From the start (10, 202), one call gives (106, 298) and two give (202, 394).
			NextXPosition += 96;
			NextYPosition += 96;
		}

		public void ResetStudioCommentPosition()
		{
			NextXPosition = 10;
			NextYPosition = 202;
		}

		public void IncrementFileLevelCommentPosition()
		{
			NextXFileLevelPosition += 96;
			NextYFileLevelPosition += 96;
		}

		public void ResetFileLevelCommentPosition()
		{
			NextXFileLevelPosition = 10;
			NextYFileLevelPosition = 394;
		}

		public void SetNextCommentIndex(Author author)
		{
			// Zero marks the first call. With OriginalLastIndex 4 the index becomes 5, and later
			// calls add 1 whatever author is passed. Nothing in this class sets it back to 0.
			if (NextCommentIndex == 0)
			{
				NextCommentIndex = author.OriginalLastIndex + 1;
			}
			else
			{
				NextCommentIndex++;
			}
		}

		public void AddFileLevelComment(Comment fileLevelComment)
		{
			_fileLevelComments.Add(fileLevelComment);
		}

		public override bool ExistFileLevelComments()
		{
			return _fileLevelComments.Count > 0;
		}

		public void RemoveFileLevelComment(Comment comment)
		{
			_fileLevelComments.Remove(comment);
		}
	}
}
