using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments
{
    /// An extra context will be needed in the case of threaded comments in order to be able to properly keep the entities slash the references of the threaded comments
	internal class ThreadedCommentsContext
	{
        private readonly ThreadedCommentDictionary<List<MarkupReader.Entity>> _originalCommentsEntities;

		public CellReference CurrentCellReference { get; set; }

		public string CurrentCommentFile { get; set; }

		public ThreadedCommentsContext()
		{
			_originalCommentsEntities = new ThreadedCommentDictionary<List<MarkupReader.Entity>>();
		}

		/// <summary>
		/// Each call opens a new list under the current file and cell. StoreEntity and
		/// GetStoredEntities always act on the most recent list, so comments on the same cell stay
		/// separate.
		/// </summary>
		public void PrepareNewCommentText()
		{
			_originalCommentsEntities.AddCommentFile(CurrentCommentFile);
			_originalCommentsEntities.StoreCommentElement(CurrentCommentFile, CurrentCellReference, new List<MarkupReader.Entity>());
		}

		public void StoreEntity(MarkupReader.Entity entity)
		{
			// This assumes PrepareNewCommentText has already run for the current file and cell.
			_originalCommentsEntities.GetCommentElement(CurrentCommentFile, CurrentCellReference).Last().Add(entity);
		}

		public List<MarkupReader.Entity> GetStoredEntities()
		{
			return _originalCommentsEntities.GetCommentElement(CurrentCommentFile, CurrentCellReference).Last();
		}

		/// <summary>
		/// Returns an empty list, not a failure, when the file has no comments on the given cell.
		/// </summary>
		public List<List<MarkupReader.Entity>> GetOriginalComments(string commentFile, CellReference commentCellReference)
		{
            if (!_originalCommentsEntities.Contains(commentFile, commentCellReference))
            {
	            return new List<List<MarkupReader.Entity>>();
            }

            return _originalCommentsEntities.GetCommentElement(commentFile, commentCellReference);
        }

        /// <summary>
		/// Get a list of cell referneces that contains comments for a comment file
		/// </summary>
		/// <param name="commentFile">Comment file</param>
		/// <returns>List of <see cref="CellReference"/></returns>
        public IEnumerable<CellReference> GetOriginalCommentsCellReferences(string commentFile)
        {
            return _originalCommentsEntities.GetCellReferencesByCommentFile(commentFile);
        }
	}
}
