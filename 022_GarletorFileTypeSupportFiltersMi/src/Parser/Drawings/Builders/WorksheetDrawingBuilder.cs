using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings.Builders
{
    /// <summary>
    /// Builds the drawing of an anchor of a drawing part: the cells it spans (from its anchor's
    /// columns and rows, which count from 0) and its illustration. An anchor without an end cell
    /// ends where it starts.
    /// </summary>
    internal class WorksheetDrawingBuilder
    {
        private int _startColumn;
        private int _startRow;
        private int? _endColumn;
        private int? _endRow;
        private Illustration _illustration;

        public WorksheetDrawingBuilder AtColumn(int column)
        {
            _startColumn = column;
            return this;
        }

        public WorksheetDrawingBuilder AtRow(int row)
        {
            _startRow = row;
            return this;
        }

        public WorksheetDrawingBuilder EndsAtColumn(int column)
        {
            _endColumn = column;
            return this;
        }

        public WorksheetDrawingBuilder EndsAtRow(int row)
        {
            _endRow = row;
            return this;
        }

        public WorksheetDrawingBuilder WithIllustration(Illustration illustration)
        {
            _illustration = illustration;
            return this;
        }

        public WorksheetDrawing Build()
        {
            var start = new CellReference(new ColumnReference(_startColumn + 1), _startRow + 1);
            var end = new CellReference(new ColumnReference((_endColumn ?? _startColumn) + 1), (_endRow ?? _startRow) + 1);
            return new WorksheetDrawing(start, end, _illustration);
        }
    }
}
