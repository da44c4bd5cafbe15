/*
 * Shared state for parsing comments: the comment that the routes are assembling and the authors
 * collected so far. GetAuthorById returns the first author with a matching id, or null when no
 * such author has been added.
 */
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments
{
	internal class CommentsContext
	{
		private readonly List<Author> _commentAuthors;

		public Comment CurrentComment { get; private set; }

		public CommentsContext()
		{
			CurrentComment = new Comment();
			_commentAuthors = new List<Author>();
		}

		public void PrepareNewComment()
		{
			CurrentComment = new Comment();
		}

		public void AddCommentAuthor(Author author)
		{
			_commentAuthors.Add(author);
		}

		public Author GetAuthorById(int id)
		{
			return _commentAuthors.FirstOrDefault(a => a.Id == id);
		}
	}
}
