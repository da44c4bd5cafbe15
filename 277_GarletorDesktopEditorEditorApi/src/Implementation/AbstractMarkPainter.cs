/*
 * Base class for text mark painters that holds the placement, colour and pen width settings for
 * subclasses to use. The defaults are Top, red and 2. Subclasses implement GetMarkPartBounds and
 * DrawMarkPart, which receive flags saying whether the part being handled is on the first or the
 * last line. A static helper converts floating-point rectangles to integer ones.
 */
using System.Windows.Forms;
using System.Drawing;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.DesktopEditor.EditorApi.Implementation
{
    public abstract class AbstractMarkPainter : ITextMarkPainter
    {
        /// <summary>
        /// Vertical placement of a mark relative to its text. How each value is drawn is up to the
        /// subclass.
        /// </summary>
        public enum MarkLocation
        {
            /// <summary>
            /// The line above the text.
            /// </summary>
            AboveTop,

            /// <summary>
            /// The top of the text.
            /// </summary>
            Top,

            /// <summary>
            /// Center of the text.
            /// </summary>
            Center,

            /// <summary>
            /// Bottom of the text.
            /// </summary>
            Bottom,

            /// <summary>
            /// The line below the bottom text.
            /// </summary>
            BelowBottom
        }

        #region constructors

        protected AbstractMarkPainter()
        {
        }

        #endregion

        #region conversion methods

        /// <summary>
        /// The cast truncates X and Y toward zero, while Width and Height are rounded by adding 0.5
        /// first. For example, (1.7, 2.2, 10.5, 3.4) becomes (1, 2, 11, 3).
        /// </summary>
        public static Rectangle ConvertToRectangle(RectangleF rectangleF)
        {
            return new Rectangle((int) rectangleF.X, (int) rectangleF.Y, (int) (rectangleF.Width + 0.5),
                                 (int) (rectangleF.Height + 0.5));
        }

        #endregion

        #region properties

        private MarkLocation _Location = MarkLocation.Top;

        public MarkLocation Location
        {
            get
            {
                return _Location;
            }
            set
            {
                _Location = value;
            }
        }

        private Color _Color = Color.Red;

        public Color Color
        {
            get
            {
                return _Color;
            }
            set
            {
                _Color = value;
            }
        }

        /// <summary>
        /// Width in whole pixels, with a default of 2.
        /// </summary>
        private int _PenWidth = 2;

        public int PenWidth
        {
            get
            {
                return _PenWidth;
            }
            set
            {
                _PenWidth = value;
            }
        }

        #endregion

        #region ITextMarkPainter Members

        public abstract Rectangle GetMarkPartBounds(Graphics g, ITextMark mark, Rectangle contentRectangle,
                                                    bool isFirstLine, bool isLastLine);

        public abstract void DrawMarkPart(Graphics g, ITextMark mark, Rectangle boundingRectangle,
                                          Rectangle contentRectangle, bool isFirstLine, bool isLastLine);

        #endregion
    }
}
