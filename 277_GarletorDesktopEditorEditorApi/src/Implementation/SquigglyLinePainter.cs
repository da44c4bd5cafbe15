/*
 * Paints a wavy line along the bottom of a text mark with a one-pixel pen by default.
 * GetMarkPartBounds reserves a strip SquiggleHeight tall through the base class's line rectangle
 * helper. DrawMarkPart clips drawing to that strip and lays a row of small boxes from left to
 * right. It draws one stroke per box and flips the orientation of each box, so neighbouring
 * strokes join into a round, angled or square wave.
 */
using System.Drawing;
using System;

namespace Garletor.DesktopEditor.EditorApi.Implementation
{
    /// <summary>
    /// Class for painting squiggly lines
    /// </summary>
    public sealed class SquigglyLinePainter: HorizontalLinePainter
    {
        #region Private members

        /// <summary>
        /// The defaults give a zigzag made of 3 by 3 squiggles.
        /// </summary>
        SquiggleShape _Shape = SquiggleShape.Angle;
        int _SquiggleHeight = 3;
        int _SquiggleWidth = 3;

        #endregion

        #region Constructor

        /// <summary>
        /// Marks are placed at the bottom of the content and drawn with a one-pixel pen unless a
        /// caller changes these settings.
        /// </summary>
        public SquigglyLinePainter()
        {
            PenWidth = 1;
            Location = MarkLocation.Bottom;
        }

        #endregion

        #region Public methods

        public SquiggleShape Shape
        {
            get
            {
                return _Shape;
            }
            set
            {
                _Shape = value;
            }
        }

        public int SquiggleHeight
        {
            get
            {
                return _SquiggleHeight;
            }
            set
            {
                _SquiggleHeight = value;
            }
        }

        public int SquiggleWidth
        {
            get
            {
                return _SquiggleWidth;
            }
            set
            {
                // A width of 1 still passes this check; the step used in DrawMarkPart is width
                // minus 1, but never less than 1.
                if (value < 1)
                {
                    throw new ArgumentOutOfRangeException("SquiggleWidth", "must be at least 1");
                }
                _SquiggleWidth = value;
            }
        }

        public override Rectangle GetMarkPartBounds(Graphics g, ITextMark mark, Rectangle contentRectangle, bool isFirstLine, bool isLastLine)
        {
            // Only the strip height matters here; the graphics object, the mark and the first/last
            // line flags are not used.
            return GetLineRectangle(contentRectangle, SquiggleHeight);
        }

        public override void DrawMarkPart(Graphics g, ITextMark mark, Rectangle boundingRectangle,
                                          Rectangle contentRectangle, bool isFirstLine, bool isLastLine)
        {
            using (Pen pen = new Pen(Color, PenWidth))
            {
                // Keep the caller's clip so it can be put back once the wave is drawn.
                Region region_before = g.Clip;
                // The last box usually runs past the right edge, and the clip cuts off that
                // overhang.
                g.Clip = new Region(boundingRectangle);
                // A box one pixel narrower than SquiggleWidth ends on the x where the next box
                // starts, so the strokes meet. With the default 3 and 3, each box is 2 by 2.
                Size squiggle_size = new Size(Math.Max(1, SquiggleWidth - 1) /* the end points overlap */, SquiggleHeight - 1);
                // This is one box more than fits whole, so the wave reaches the right edge. For
                // example, a 10-pixel width with 2-pixel boxes gives 6 boxes covering 12 pixels.
                int n_squiggles_per_line = boundingRectangle.Width / squiggle_size.Width + 1;
                Point squiggle_pos = boundingRectangle.Location;
                bool inverted = false;
                for (int i_squiggle = 0; i_squiggle < n_squiggles_per_line; i_squiggle++)
                {
                    Rectangle squiggle_box = new Rectangle(squiggle_pos, squiggle_size);
                    switch (_Shape)
                    {
                        case SquiggleShape.Round:
                            // Drawing runs clockwise from angle 0, so a plain box draws the lower
                            // half of the ellipse and an inverted box draws the upper half.
                            g.DrawArc(pen, squiggle_box, inverted ? 180 : 0, 180);
                            break;

                        case SquiggleShape.Angle:
                            // A plain box draws its diagonal from top-left to bottom-right and an
                            // inverted box from bottom-left to top-right, which together form a
                            // zigzag.
                            g.DrawLine(pen,
                                       new Point(squiggle_box.Left, inverted ? squiggle_box.Bottom : squiggle_box.Top),
                                       new Point(squiggle_box.Right, inverted ? squiggle_box.Top : squiggle_box.Bottom));
                            break;

                        case SquiggleShape.Square:
                            // An inverted box draws its left edge up and then its top edge; a
                            // plain box draws its left edge down and then its bottom edge.
                            // Alternating the two forms a square wave.
                            if (inverted)
                            {
                                g.DrawLine(pen, new Point(squiggle_box.Left, squiggle_box.Bottom), squiggle_box.Location);
                                g.DrawLine(pen, squiggle_box.Location, new Point(squiggle_box.Right, squiggle_box.Top));
                            }
                            else
                            {
                                g.DrawLine(pen, squiggle_box.Location, new Point(squiggle_box.Left, squiggle_box.Bottom));
                                g.DrawLine(pen, new Point(squiggle_box.Left, squiggle_box.Bottom), new Point(squiggle_box.Right, squiggle_box.Bottom));
                            }
                            break;
                    }
                    // The next box starts at this box's right edge, which is where the stroke
                    // ended.
                    squiggle_pos.X += squiggle_box.Width;
                    inverted = !inverted;
                }
                // Put back the clip saved before drawing so that later painting is not limited to
                // this mark.
                g.Clip = region_before;
            }
        }

        #endregion

        #region Types

        public enum SquiggleShape
        {
            Round,
            Angle,
            Square
        }

        #endregion
    }
}
