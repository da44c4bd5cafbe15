/*
 * Writes one VML drawing part for each comments part the writer created, and writes none for
 * comments parts that came from the original. Execute gets each such part's cell references from
 * the comment writer context, handing it the cells the parser recorded as commented in the
 * original. BuildDrawing then turns the cells into one hidden note shape per cell, in the order
 * given. A part whose cell list comes back empty gets no drawing file.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Comments
{
    /// <summary>
    /// Writes the legacy drawing (VML) of each comments part the writer adds: a hidden note
    /// shape anchored next to each cell with a comment, as Excel shows notes from these shapes.
    /// </summary>
    internal class VmlDrawingWriter : IArchivePartWriter
    {
        private readonly ExcelWriterContext _excelWriterContext;
        private readonly CommentWriterContext _commentWriterContext;
        private readonly CommentsContext _commentsContext;
        private readonly IFileService _fileService;

        public VmlDrawingWriter(ExcelWriterContext excelWriterContext, CommentWriterContext commentWriterContext, CommentsContext commentsContext,
            IFileService fileService)
        {
            _excelWriterContext = excelWriterContext;
            _commentWriterContext = commentWriterContext;
            _commentsContext = commentsContext;
            _fileService = fileService;
        }

        public void Execute()
        {
            // Only comments parts that the original package did not have pass the filter, so no
            // drawing is written here for the original ones.
            foreach (var commentFile in _commentWriterContext.GetCommentFiles().Where(file => !_commentWriterContext.IsOriginalCommentFile(file)).ToList())
            {
                // The comment writer context builds the cell list, and it is given the cells the
                // parser found commented in this file of the original.
                var cells = _commentWriterContext.GetCommentCellReferences(commentFile, _commentsContext.GetOriginalCommentCells(commentFile)).ToList();
                if (cells.Count == 0)
                {
                    continue;
                }

                // CommentWriterContext.NewLegacyDrawingFile gives the drawing's path inside the
                // target folder. The folder is created first because the target may not have it
                // yet.
                var targetPath = Path.Combine(_excelWriterContext.WriterInformation.TargetArchiveFolderPath, CommentWriterContext.NewLegacyDrawingFile(commentFile));
                Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
                // UTF8Encoding(false) writes the file without a byte order mark.
                using (var writer = _fileService.Write(targetPath, new UTF8Encoding(false)))
                {
                    writer.Write(BuildDrawing(cells));
                }
            }
        }

        private static string BuildDrawing(System.Collections.Generic.IEnumerable<CellReference> cells)
        {
            var drawing = new StringBuilder();
            drawing.Append("<xml xmlns:v=\"urn:schemas-microsoft-com:vml\" xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns:x=\"urn:schemas-microsoft-com:office:excel\">");
            drawing.Append("<o:shapelayout v:ext=\"edit\"><o:idmap v:ext=\"edit\" data=\"1\"/></o:shapelayout>");
            drawing.Append("<v:shapetype id=\"_x0000_t202\" coordsize=\"21600,21600\" o:spt=\"202\" path=\"m,l,21600r21600,l21600,xe\">");
            drawing.Append("<v:stroke joinstyle=\"miter\"/><v:path gradientshapeok=\"t\" o:connecttype=\"rect\"/></v:shapetype>");
            // Shape ids count up from _x0000_s1025, one per cell, so no two notes in one drawing
            // share an id. Each shape points to the shared shapetype above by its id.
            var shapeNumber = 1025;
            foreach (var cell in cells)
            {
                // ClientData takes a zero-based row and column, but cell references are one-based.
                // For example, cell C5 has column number 3 and row 5, which gives column 2 and row
                // 4.
                var column = cell.ColumnReference.Number - 1;
                var row = cell.RowNumber - 1;
                drawing.Append("<v:shape id=\"_x0000_s").Append(shapeNumber++.ToString(CultureInfo.InvariantCulture))
                    .Append("\" type=\"#_x0000_t202\" style=\"position:absolute;margin-left:59.25pt;margin-top:1.5pt;width:108pt;height:59.25pt;z-index:1;visibility:hidden\" fillcolor=\"#ffffe1\" o:insetmode=\"auto\">");
                drawing.Append("<v:fill color2=\"#ffffe1\"/><v:shadow on=\"t\" color=\"black\" obscured=\"t\"/><v:path o:connecttype=\"none\"/>");
                drawing.Append("<v:textbox style=\"mso-direction-alt:auto\"><div style=\"text-align:left\"></div></v:textbox>");
                drawing.Append("<x:ClientData ObjectType=\"Note\"><x:MoveWithCells/><x:SizeWithCells/>");
                // The anchor lists left column, offset, top row, offset, right column, offset,
                // bottom row, offset. For C5 it is "3, 15, 4, 2, 5, 15, 8, 16": a box that starts
                // one column to the right of the cell, on the cell's row, and spans two columns
                // and four rows. InvariantCulture keeps the numbers free of any culture's
                // formatting.
                drawing.Append("<x:Anchor>").Append(string.Format(CultureInfo.InvariantCulture, "{0}, 15, {1}, 2, {2}, 15, {3}, 16", column + 1, row, column + 3, row + 4)).Append("</x:Anchor>");
                drawing.Append("<x:AutoFill>False</x:AutoFill><x:Row>").Append(row.ToString(CultureInfo.InvariantCulture))
                    .Append("</x:Row><x:Column>").Append(column.ToString(CultureInfo.InvariantCulture)).Append("</x:Column></x:ClientData></v:shape>");
            }

            return drawing.Append("</xml>").ToString();
        }
    }
}
