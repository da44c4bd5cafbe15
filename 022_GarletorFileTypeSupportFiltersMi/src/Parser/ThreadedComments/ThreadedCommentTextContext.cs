/*
 * Shared state for threaded comment text. Routes set the current file, cell, author and date.
 * StoreText turns each text piece into a CommentTextByAuthorId built from those values and also
 * records the current cell, which HasTextForStudioComment later checks with Contains.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments
{
    internal class ThreadedCommentTextContext
    {
        private readonly List<CellReference> _cellsWithComments;

        public ThreadedCommentTextContext()
        {
            _cellsWithComments = new List<CellReference>();
            CurrentCommentsTextByAuthor = new List<CommentTextByAuthorId>();
        }
        public string CurrentCommentFileName { get; set; }
        public CellReference CurrentCellReference { get; set; }
        public string CurrentAuthorId { get; set; }
        public string DateTime { get; set; }
        
        public List<CommentTextByAuthorId> CurrentCommentsTextByAuthor { get; }

        /// <summary>
        /// Each call adds one entry and adds the current cell again, so a cell with two text pieces
        /// appears twice in _cellsWithComments; Contains gives the same answer either way.
        /// </summary>
        public void StoreText(string text)
        {
            CurrentCommentsTextByAuthor.Add(new CommentTextByAuthorId
            {
                AuthorId = CurrentAuthorId,
                CommentText = text,
                DateTime = DateTime
            });
            _cellsWithComments.Add(CurrentCellReference);
        }

        public bool HasTextForStudioComment(CellReference cellReference)
        {
            return _cellsWithComments.Contains(cellReference);
        }

        /// <summary>
        /// Empties both lists only; the current file, cell, author and date keep their values.
        /// </summary>
        public void Clear()
        {
            CurrentCommentsTextByAuthor.Clear();
            _cellsWithComments.Clear();
        }
    }
}
