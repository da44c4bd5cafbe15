/*
 * Places one illustration on a sheet between a top-left and a bottom-right cell and forwards
 * visitors to that illustration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations
{
    internal class WorksheetDrawing : IGridElement, ISheetElement
    {
        public bool IsHidden { get; set; }

        /// <summary>
        /// Both cell references are fixed at construction; only IsHidden can change afterwards.
        /// </summary>
        private readonly CellReference _topLeftCellReference;
        public CellReference TopLeftCellReference => _topLeftCellReference;

        private readonly CellReference _bottomRightCellReference;
        public CellReference BottomRightCellReference => _bottomRightCellReference;

        private readonly Illustration _illustration;

        public  WorksheetDrawing(CellReference startCellReference, CellReference endCellReference, Illustration illustration)
        {
            _topLeftCellReference = startCellReference;
            _bottomRightCellReference = endCellReference;
            _illustration = illustration;
        }

        public void AcceptVisitor(SheetVisitor visitor)
        {
            // A drawing with no illustration, or one marked hidden, is skipped here, so visitors
            // never see it; the illustration's own IsHidden flag is not consulted at this point.
            if (_illustration != null && !IsHidden)
            {
                _illustration.AcceptVisitor(visitor);
            }
        }
    }
}
