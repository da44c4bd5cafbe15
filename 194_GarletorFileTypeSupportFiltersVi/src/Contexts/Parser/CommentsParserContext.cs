/*
 * Keeps the comments and reviewers collected while parsing. Comments are stored in one flat list
 * and are later picked out by the shape they belong to, or by having no shape at all. Each query
 * returns a new list, so changing the result does not change the stored comments.
 */
using System.Collections.Generic;
using System.Linq;
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Services.Writer.Comments;

namespace Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser
{
	internal class CommentsParserContext
	{
		public List<Reviewer> Reviewers { get; private set; }

		/// <summary>
		/// Holds comments across all shapes. Filtering happens only in the two query methods below.
		/// </summary>
		private readonly List<Comment> _studioComments;

		public CommentsParserContext()
		{
			_studioComments = new List<Comment>();

			Reviewers = new List<Reviewer>();
		}

		public void AddStudioComment(Comment comment)
		{
			_studioComments.Add(comment);
		}
		
		public void RemoveStudioComment(Comment comment)
		{
			// Removes only the first matching entry. If the comment is not in the list, nothing
			// happens.
			_studioComments.Remove(comment);
		}

		public void ClearStudioComments()
		{
			_studioComments.Clear();
		}

		public List<Comment> GetStudioCommentsForShape(string shapeId)
		{
			return _studioComments.Where(sc => sc.CorrespondingShapeId == shapeId).ToList();
		}

		public List<Comment> GetStudioCommentsWithoutShapeId()
		{
			// Comments whose shape id is null are excluded from every per-shape query, so this is
			// the only way to reach them.
			return _studioComments.Where(sc => sc.CorrespondingShapeId == null).ToList();
		}
	}
}
