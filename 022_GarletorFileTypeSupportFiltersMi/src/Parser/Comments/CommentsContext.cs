using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
    /// <summary>
    /// The comments part being read: its authors (in their order there), the comment being read
    /// (its cell and its entities), which author wrote the comment of each cell, and the entities
    /// of every comment read, by comments part and cell.
    /// </summary>
    internal class CommentsContext
    {
        private readonly List<string> _authors = new List<string>();
        private readonly Dictionary<CellReference, int> _authorIdByCellReference = new Dictionary<CellReference, int>();
        private readonly CommentDictionary<List<Entity>> _originalComments = new CommentDictionary<List<Entity>>();
        private List<Entity> _storedEntities = new List<Entity>();

        public CellReference CurrentCellReference { get; set; }

        /// <summary>
        /// The comments part being read, as its relationships name it.
        /// </summary>
        public string CurrentCommentFile { get; set; }

        public void ResetAuthors()
        {
            _authors.Clear();
            _authorIdByCellReference.Clear();
        }

        public void StoreAuthor(string author)
        {
            _authors.Add(author);
        }

        /// <summary>
        /// The author of the id (its position in the authors of the part), or an empty name.
        /// </summary>
        public string GetCommentAuthor(int authorId)
        {
            return authorId >= 0 && authorId < _authors.Count ? _authors[authorId] : string.Empty;
        }

        public void AddMappingCellReferenceToAuthorId(CellReference cellReference, int authorId)
        {
            _authorIdByCellReference[cellReference] = authorId;
        }

        public int? GetMappingCellReferenceToAuthorId(CellReference cellReference)
        {
            return _authorIdByCellReference.TryGetValue(cellReference, out var authorId) ? authorId : null;
        }

        /// <summary>
        /// Starts the entities of a new comment.
        /// </summary>
        public void PrepareNewCommentText()
        {
            _storedEntities = new List<Entity>();
        }

        public void StoreEntity(Entity entity)
        {
            _storedEntities.Add(entity);
        }

        /// <summary>
        /// The entities of the comment read; they are also kept as the original comment of its
        /// cell in the current comments part.
        /// </summary>
        public IEnumerable<Entity> GetStoredEntities()
        {
            if (CurrentCommentFile != null && _storedEntities.Count > 0)
            {
                _originalComments.AddCommentFile(CurrentCommentFile);
                _originalComments.StoreCommentElement(CurrentCommentFile, CurrentCellReference, _storedEntities);
            }

            return _storedEntities;
        }

        /// <summary>
        /// The cells of the comments part that have an original comment.
        /// </summary>
        public IEnumerable<CellReference> GetOriginalCommentCells(string commentFile)
        {
            return _originalComments.GetCellReferencesByCommentFile(commentFile);
        }

        /// <summary>
        /// The entities of the comment of the cell in the comments part, or none.
        /// </summary>
        public IEnumerable<Entity> GetOriginalComment(string commentFile, CellReference cellReference)
        {
            return commentFile != null && _originalComments.Contains(commentFile, cellReference)
                ? _originalComments.GetCommentElement(commentFile, cellReference)
                : new List<Entity>();
        }
    }
}
