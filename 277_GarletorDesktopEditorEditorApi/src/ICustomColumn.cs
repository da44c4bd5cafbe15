using System.Drawing;
using Garletor.DesktopEditor.EditorApi.Implementation;

namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// Interface describing a custom column.  They can be documented for loading and caching of state.
    /// </summary>
    public interface ICustomColumn
    {
        #region Properties

        IEditControl EditControl
        {
            get;
            set;
        }

        int Width
        {
            get;
            set;
        }

        /// <summary>
        /// Marks columns that need per-row registration before drawing.
        /// </summary>
        bool IsComplex
        {
            get;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Return the width of the column header that will fit all rows.
        /// </summary>
        /// <param name="g">
        /// The graphics object we will use to draw the column.
        /// </param>
        /// <returns>
        /// The width in pixels required to show all of the column cells at its current height.
        /// </returns>
        /// <remarks>
        /// This calculation should allow for horizontal padding.
        /// </remarks>
        int GetOptimalWidth(Graphics g);

        /// <summary>
        /// Calculate the height required for the cell contents when the cell is maximized and displayed for the specified row.
        /// This is only applicable to column cells that can be maximized or minimized.
        /// If the cell cannot be maximized or minimized, return zero.
        /// </summary>
        /// <param name="g">
        /// The graphics object we will use to draw the row.
        /// </param>
        /// <param name="row">
        /// Information about the row.
        /// </param>
        /// <returns>
        /// The number of pixels required to show this row,
        /// not including space for the cell's border.
        /// </returns>
        int CalculateCellContentHeight(Graphics g, IRowInfo row);

        /// <summary>
        /// Called before a pass of DrawCell calls.
        /// </summary>
        void BeginDraw();

        /// <summary>
        /// For new column cells, always keep the current row as the top row.
        /// </summary>
        /// <param name="g">
        /// The graphics object we are using to draw this column.
        /// </param>
        /// <param name="row">
        /// Information about the row to draw this cell from.
        /// </param>
        /// <param name="cellBounds">
        /// The rectangle the cell's bounds will fit in.
        /// </param>
        /// <param name="leftBorderPen">
        /// The pen to use to draw any left border.
        /// </param>
        /// <param name="rightBorderPen">
        /// The pen to use to draw any right border.
        /// </param>
        /// <param name="topBorderPen">
        /// The pen to use to draw any top border.
        /// </param>
        /// <param name="bottomBorderPen">
        /// The pen to use to draw any bottom border.
        /// </param>
        void DrawCell(Graphics g, IRowInfo row, Rectangle cellBounds, Pen leftBorderPen, Pen rightBorderPen, Pen topBorderPen, Pen bottomBorderPen);

        void SetRowSizeAccessor(RowSizeAccessor rowSizeAccessor);

        /// <summary>
        /// Called before a series of RegisterRow calls.
        /// </summary>
        void PrepareRegisterRows();

        /// <summary>
        /// To allow clients to evaluate content for a row, we pass any
        /// row information we may use during painting.
        /// </summary>
        /// <param name="row">
        /// Information about the row.
        /// </param>
        void RegisterRow(IRowInfo row);

        #endregion
    }
}
