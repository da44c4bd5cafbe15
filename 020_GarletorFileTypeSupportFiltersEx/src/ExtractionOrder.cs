namespace Garletor.FileTypeSupport.Filters.Excel
{
    /// <summary>
    /// Extraction Oder method for excel doucment
    /// </summary>
	public enum ExtractionOrder
    {
        /// <summary>
        /// This option processes cells in a rectangular matrix order.
        /// Cells in the first row are processed from left to right
        /// followed by the cells in the second row left to right,
        /// until it reaches the last row and the right most cell.
        /// </summary>
        TopLeftBottomRightByRow,

        /// <summary>
        /// This option processes cells in the same rectangular matrix order,
        /// but from the opposite direction: right to left.
        /// </summary>
        TopRightBottomLeftByRow,

        /// <summary>
        /// This option processes cells in a rectangular matrix order.
        /// Cells in the first column are processed from top to bottom
        /// followed by the cells in the second column top to bottom,
        /// until it reaches the last row and the right most cell.
        /// </summary>
        TopLeftBottomRightByCol,

        /// <summary>
        /// This option processes cells in the same rectangular matrix order,
        /// but from the opposite direction: right to left.
        /// </summary>
        TopRightBottomLeftByCol,

        /// <summary>
        /// This option processes cells by their index. A range of values should be set to indicate the beginning
        /// and end of index that shall be processed for each worksheet in the document.
        /// The index of the top left cell of a worksheet always starts with A1 or index 1.
        /// </summary>
        ByIndex,
        /// <summary>
        /// The chartsheet after worksheet option will cause any chartsheets contained within the workbook to be processed after
        /// worksheets and before other object types in the extraction order. Chartsheets within the workbook will be processed
        /// in the order in which they are listed within the tree hierarchy.
        /// </summary>
        WorksheetAfterChartsheet,
        /// <summary>
        /// The chartsheet first option will cause any chartsheets contained within the document to be processed first in the
        /// extraction order, prior to anything else. Chartsheets within the workbook will be processed in the order in which
        /// they are listed within the tree hierarchy.
        /// </summary>
        ChartsheetAfterWorksheet
    }

}
