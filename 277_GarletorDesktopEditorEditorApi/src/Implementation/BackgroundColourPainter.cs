/*
 * Mark painter that fills a mark's content rectangle with a solid colour, Khaki by default. The
 * bounds it reports are exactly the content rectangle, so the fill covers precisely the reported
 * area. The bounding rectangle and the first-line and last-line flags are not used.
 */
using System.Drawing;
namespace Garletor.DesktopEditor.EditorApi.Implementation
{
    public sealed class BackgroundColourPainter : ITextMarkPainter
    {
        private Color _Color;

        public BackgroundColourPainter()
        {
            _Color = Color.Khaki;
        }

        public BackgroundColourPainter(Color color)
        {
            _Color = color;
        }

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

        #region ITextMarkPainter Members

        /// <summary>
        /// Returns a rectangle that is limited to the content rectangle.
        /// </summary>
        public Rectangle GetMarkPartBounds(Graphics g, ITextMark mark, Rectangle contentRectangle, bool isFirstLine, bool isLastLine)
        {
            return contentRectangle;
        }

        /// <summary>
        /// Draws a solid rectangle enclosed by the content rectangle parameter.
        /// </summary>
        public void DrawMarkPart(Graphics g, ITextMark mark, Rectangle boundingRectangle, Rectangle contentRectangle, bool isFirstLine, bool isLastLine)
        {
            // A brush is created for each draw call and disposed of once the fill is done.
            using (Brush brush = new SolidBrush(_Color))
            {
                g.FillRectangle(brush, contentRectangle);
            }
        }

        #endregion
    }
}
