/*
 * Base class for editor columns whose cells are measured with WinForms TextRenderer and drawn with
 * GDI+. Subclasses supply the optimal width, the cell content height and the cell drawing. The
 * base stores EditControl and Width and leaves the row registration hooks empty. It also offers
 * helpers to measure wrapped text, fill a cell with the row's effective back colour and draw the
 * four borders, each with its own optional pen. TextFormat is OR-ed into every measurement. A
 * subclass that changes it should therefore draw with the same flags, or measured sizes will not
 * match what is drawn.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Garletor.DesktopEditor.EditorApi.Implementation
{
    public abstract class AbstractCustomColumn : ICustomColumn
    {
        /// <summary>
        /// Default flags combined into every CalculateTextSize call. NoPrefix and WordBreak are
        /// always added on top of these.
        /// </summary>
        public System.Windows.Forms.TextFormatFlags TextFormat { get; set;} = TextFormatFlags.VerticalCenter;

        private IEditControl _control;
        private int _width;


        #region Methods
        #region ICustomColumn Members

        public abstract int GetOptimalWidth(System.Drawing.Graphics g);
        public abstract int CalculateCellContentHeight(System.Drawing.Graphics g, IRowInfo row);
        public abstract void DrawCell(System.Drawing.Graphics g, IRowInfo row, System.Drawing.Rectangle cellBounds,
                                      Pen leftBorderPen, Pen rightBorderPen, Pen topBorderPen, Pen bottomBorderPen);

        #region Helper Methods


        /// <summary>
        /// With an unbounded width, WordBreak has nothing to wrap against, so lines break only at
        /// line breaks in the text.
        /// </summary>
        protected Size CalculateTextSize(Graphics g, string text, Font font)
        {
            return CalculateTextSize(g, text, font, int.MaxValue);
        }

        protected Size CalculateTextSize(Graphics g, string text, Font font, int maxWidth)
        {
            // Null or empty text measures as 0 by 0 without calling TextRenderer.
            if (string.IsNullOrEmpty(text))
            {
                return new Size(0, 0);
            }
            // Width is capped at maxWidth and height is unbounded. With maxWidth 100, for example,
            // the text wraps to lines of about 100 pixels and the returned height grows with the
            // number of lines.
            var proposedSize = new Size(maxWidth, int.MaxValue);
            // NoPrefix makes '&' display literally instead of as a mnemonic underline marker.
            var flags = TextFormatFlags.NoPrefix | TextFormatFlags.WordBreak | TextFormat;
            return TextRenderer.MeasureText(g, text, font, proposedSize, flags);
        }
        
        /// <summary>
        /// Defaults to the system menu font. Override it to measure and draw with another font.
        /// </summary>
        protected virtual Font GetFont()
        {
            return SystemFonts.MenuFont;
        }

        protected void DrawDefaultBackground(Graphics g, Rectangle cellBounds, IRowInfo row)
        {
            // A new brush is created for each fill and disposed of when the using block ends.
            using (Brush backColorBrush = new SolidBrush(row.EffectiveBackColor))
            {
                g.FillRectangle(backColorBrush, cellBounds);
            }
        }

        /// <summary>
        /// Draws the borders in the order left, bottom, right, top. A null pen skips that side.
        /// </summary>
        protected static void DrawBorders(Graphics g, Rectangle cellBounds, Pen leftBorderPen, Pen rightBorderPen,
                                          Pen topBorderPen, Pen bottomBorderPen)
        {
            DrawLeftBorder(g, cellBounds, leftBorderPen);
            DrawBottomBorder(g, cellBounds, bottomBorderPen);
            DrawRightBorder(g, cellBounds, rightBorderPen);
            DrawTopBorder(g, cellBounds, topBorderPen);
        }

        /// <summary>
        /// The line is drawn from the right end back to the left. The right end is pulled in by the
        /// pen width so it stays inside the cell.
        /// </summary>
        protected static void DrawTopBorder(Graphics g, Rectangle cellBounds, Pen topBorderPen)
        {
            if (topBorderPen != null)
            {
                g.DrawLine(topBorderPen, cellBounds.Right - topBorderPen.Width,
                           cellBounds.Top, cellBounds.Left, cellBounds.Top);
            }
        }

        /// <summary>
        /// Rectangle.Right and Bottom lie one past the cell. Subtracting the pen width keeps the
        /// line inside, so with Right 100, Bottom 50 and a 2-pixel pen it runs at x 98 from y 48 up
        /// to Top.
        /// </summary>
        protected static void DrawRightBorder(Graphics g, Rectangle cellBounds, Pen rightBorderPen)
        {
            if (rightBorderPen != null)
            {
                g.DrawLine(rightBorderPen,
                           cellBounds.Right - rightBorderPen.Width,
                           cellBounds.Bottom - rightBorderPen.Width,
                           cellBounds.Right - rightBorderPen.Width,
                           cellBounds.Top);
            }
        }

        /// <summary>
        /// Drawn at Bottom minus the pen width. With Bottom 50 and a 1-pixel pen the line sits at y
        /// 49, the cell's last row.
        /// </summary>
        protected static void DrawBottomBorder(Graphics g, Rectangle cellBounds, Pen bottomBorderPen)
        {
            if (bottomBorderPen != null)
            {
                g.DrawLine(bottomBorderPen, cellBounds.Left, cellBounds.Bottom - bottomBorderPen.Width,
                           cellBounds.Right - bottomBorderPen.Width,
                           cellBounds.Bottom - bottomBorderPen.Width);
            }
        }

        /// <summary>
        /// The left edge is already inside the cell, so only the bottom end is shortened by the pen
        /// width.
        /// </summary>
        protected static void DrawLeftBorder(Graphics g, Rectangle cellBounds, Pen leftBorderPen)
        {
            if (leftBorderPen != null)
            {
                g.DrawLine(leftBorderPen, cellBounds.Left, cellBounds.Top,
                           cellBounds.Left, cellBounds.Bottom - leftBorderPen.Width);
            }
        }

        #endregion

        #endregion
        #endregion

        #region Properties

        #region ICustomColumn Members

        public virtual IEditControl EditControl
        {
            get
            {
                return _control;
            }
            set
            {
                _control = value;
            }
        }

        public virtual int Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }

        /// <summary>
        /// Returns false unless a subclass overrides it.
        /// </summary>
        public virtual bool IsComplex
        {
            get
            {
                return false;
            }
        }

        #endregion

        #endregion
        
        #region ICustomColumn Members

        /// <summary>
        /// This and the next three members are empty hooks for subclasses to override.
        /// </summary>
        public virtual void BeginDraw()
        {
        }

        public virtual void SetRowSizeAccessor(RowSizeAccessor rowSizeAccessor)
        {
        }

        public virtual void PrepareRegisterRows()
        {
        }

        public virtual void RegisterRow(IRowInfo row)
        {
        }

        #endregion
    }
}
