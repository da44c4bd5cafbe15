/*
 * Keeps a two-level map from a comment file's relative path to per-cell elements of type T.
 * AddCommentFile must register a path before StoreCommentElement uses it, because storing indexes
 * the outer dictionary directly. Contains, IsEmpty and GetCellReferencesByCommentFile check the
 * outer key first and tolerate unknown paths. GetCommentElement does not check either key.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
    internal class CommentDictionary<T>
    {
        protected readonly Dictionary<string, Dictionary<CellReference, T>> _commentElements;

        public CommentDictionary()
        {
            _commentElements = new Dictionary<string, Dictionary<CellReference, T>>();
        }

        public void AddCommentFile(string commentRelativePath)
        {
            // Registering the same path twice keeps the existing inner map and its stored
            // elements.
            if (!_commentElements.ContainsKey(commentRelativePath))
                _commentElements[commentRelativePath] = new Dictionary<CellReference, T>();
        }

        public void StoreCommentElement(string commentRelativePath, CellReference cellReference, T element)
        {
            // Throws KeyNotFoundException for a path not passed to AddCommentFile. Storing the
            // same cell again overwrites the earlier element.
            _commentElements[commentRelativePath][cellReference] = element;
        }

        public T GetCommentElement(string commentRelativePath, CellReference cellReference)
        {
            return _commentElements[commentRelativePath][cellReference];
        }

        public bool Contains(string commentRelativePath, CellReference cellReference)
        {
            return _commentElements.ContainsKey(commentRelativePath) &&
                   _commentElements[commentRelativePath].ContainsKey(cellReference);
        }

        public ICollection<CellReference> GetCellReferencesByCommentFile(string commentFile)
        {
            ICollection<CellReference> result = new List<CellReference>();
            // For a known file this returns the live Keys collection of the inner map, not a copy.
            // For an unknown file it returns a new empty list.
            if (_commentElements.ContainsKey(commentFile))
                result = _commentElements[commentFile].Keys;

            return result;
        }

        public bool IsEmpty(string commentFile)
        {
            // An unregistered file counts as empty, the same as one registered with no cells.
            return !_commentElements.ContainsKey(commentFile) || _commentElements[commentFile] == null ||
                   _commentElements[commentFile].Count == 0;
        }

        public IEnumerable<string> GetCommentFiles()
        {
            return _commentElements.Keys;
        }
    }
}
