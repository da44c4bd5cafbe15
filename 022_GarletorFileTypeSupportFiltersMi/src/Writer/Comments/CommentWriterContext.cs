using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Comments
{
    /// <summary>
    /// What the comments (notes) of the workbook are written from: the original comments parts,
    /// the translated comment paragraph units and the comments added during translation (comment
    /// markers), by comments part and cell, and which sheet each comments part belongs to. A sheet
    /// that gets a comments part it did not have also gets a legacy drawing for its notes, related
    /// to it by the relationship ids given here.
    /// </summary>
    internal class CommentWriterContext
    {
        public const string NewCommentsRelationshipId = "rIdGarletorComments";
        public const string NewLegacyDrawingRelationshipId = "rIdGarletorVmlDrawing";

        private readonly CommentDictionary<IParagraphUnit> _commentsExtractedForTranslation = new CommentDictionary<IParagraphUnit>();
        private readonly CommentDictionary<IEnumerable<ICommentMarker>> _commentMarkers = new CommentDictionary<IEnumerable<ICommentMarker>>();
        private readonly Dictionary<string, string> _commentFileBySheet = new Dictionary<string, string>();

        public CommentWriterContext()
        {
            XmlNamespaceMap = new XmlNamespaceMap();
        }

        /// <summary>
        /// The comments parts of the original package, relative to it.
        /// </summary>
        public readonly IList<string> CommentRelativePaths = new List<string>();

        public XmlNamespaceMap XmlNamespaceMap { get; set; }

        /// <summary>
        /// Keeps a translated comment by its comments part and cell.
        /// </summary>
        public void Add(IParagraphUnit paragraphUnit)
        {
            var commentFile = paragraphUnit.GetDefaultContextMetadata(CommentsConstants.CommentFileNameMetaKey);
            var cellReference = paragraphUnit.GetDefaultContextMetadata("CellReferenceComment");
            if (string.IsNullOrEmpty(commentFile) || string.IsNullOrEmpty(cellReference))
            {
                return;
            }

            _commentsExtractedForTranslation.AddCommentFile(commentFile);
            _commentsExtractedForTranslation.StoreCommentElement(commentFile, CellReference.FromFullReference(cellReference), paragraphUnit);
        }

        public bool HasCommentsExtractedForTranslation(string commentFile, CellReference cellReference)
        {
            return _commentsExtractedForTranslation.Contains(commentFile, cellReference);
        }

        public IParagraphUnit GetCommentExtractedForTranslation(string commentFile, CellReference cellReference)
        {
            return _commentsExtractedForTranslation.GetCommentElement(commentFile, cellReference);
        }

        public void AddCommentFileForCommentMarkers(string commentFile)
        {
            _commentMarkers.AddCommentFile(commentFile);
        }

        public void StoreCommentMarkers(string commentFile, CellReference cellReference, IEnumerable<ICommentMarker> commentMarkers)
        {
            _commentMarkers.StoreCommentElement(commentFile, cellReference, commentMarkers);
        }

        public bool HasCommentMarkers(string commentFile, CellReference cellReference)
        {
            return _commentMarkers.Contains(commentFile, cellReference);
        }

        public IEnumerable<ICommentMarker> GetCommentMarkers(string commentFile, CellReference cellReference)
        {
            return _commentMarkers.GetCommentElement(commentFile, cellReference);
        }

        public void AddMappingSheetToComment(string sheetRelativePath, string commentFile)
        {
            _commentFileBySheet[sheetRelativePath] = commentFile;
        }

        /// <summary>
        /// Every comments part to write: the original ones and those comment markers go into.
        /// </summary>
        public IEnumerable<string> GetCommentFiles()
        {
            return CommentRelativePaths.Union(_commentMarkers.GetCommentFiles());
        }

        /// <summary>
        /// The cells with a comment in the comments part, from any of its sources, with the
        /// original comments given.
        /// </summary>
        public IEnumerable<CellReference> GetCommentCellReferences(string commentFile, IEnumerable<CellReference> originalCommentCells)
        {
            return originalCommentCells
                .Union(_commentsExtractedForTranslation.GetCellReferencesByCommentFile(commentFile))
                .Union(_commentMarkers.GetCellReferencesByCommentFile(commentFile))
                .Distinct();
        }

        /// <summary>
        /// The comments part the sheet gets that the original package does not have, or null.
        /// </summary>
        public string GetNewCommentFile(string sheetRelativePath)
        {
            return _commentFileBySheet.TryGetValue(sheetRelativePath, out var commentFile) && !IsOriginalCommentFile(commentFile)
                ? commentFile
                : null;
        }

        public bool IsOriginalCommentFile(string commentFile)
        {
            return CommentRelativePaths.Any(path => string.Equals(path, commentFile, System.StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The legacy drawing (VML) part of the notes of a new comments part, relative to the
        /// package.
        /// </summary>
        public static string NewLegacyDrawingFile(string commentFile)
        {
            return "xl/drawings/vmlDrawing" + System.IO.Path.GetFileNameWithoutExtension(commentFile) + ".vml";
        }
    }
}
