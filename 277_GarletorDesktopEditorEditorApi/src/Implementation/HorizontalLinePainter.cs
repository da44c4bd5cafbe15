using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Garletor.DesktopEditor.EditorApi.Implementation
{
	/// <summary>
	/// This is a mark painter that paints a horizontal line at the start of a given text range
	/// </summary>
	public class HorizontalLinePainter : AbstractMarkPainter
	{
		/// <summary>
		/// Gets the bounding rectangle area where this mark part would be drawn
		/// </summary>
		/// <param name="g">The <see cref="Graphics"/> object.</param>
		/// <param name="mark">The mark being painted.</param>
		/// <param name="contentRectangle">The content rectangle area, excluding any pen 
		/// width to be drawn.</param>
		/// <param name="isFirstLine">Tells whether this mark part is on the first line.</param>
		/// <param name="isLastLine">Tells whther this mark part is on the last line.</param>
		/// <returns>The bounding rectangle.</returns>
		public override Rectangle GetMarkPartBounds(Graphics g, ITextMark mark, Rectangle contentRectangle, bool isFirstLine, bool isLastLine)
		{
			// The line occupies a strip of pen height, placed by Location.
			return GetLineRectangle(contentRectangle, PenWidth);
		}

		/// <summary>
		/// Gets a rectangle for the horizontal line
		/// </summary>
		/// <param name="contentRectangle">The content rectangle</param>
		/// <param name="penWidth">The with of the dividing line</param>
		/// <returns>A rectangle in which the horizontal line is to be painted</returns>
		protected Rectangle GetLineRectangle(Rectangle contentRectangle, int penWidth)
		{
			Size size = contentRectangle.Size;
			size.Height = penWidth;
			Point location;
			switch (Location)
			{
				case MarkLocation.AboveTop:
					location = contentRectangle.Location;
					// Rounds the half width up so an odd pen sits fully above the top edge; a 3
					// pixel pen moves up 2.
					location.Offset(0, -(penWidth + 1) / 2);		// move it up another half the pen width
					break;

				case MarkLocation.Top:
					location = contentRectangle.Location;
					location.Offset(0, penWidth / 2);		// move it down half the pen width
					break;

				case MarkLocation.Center:
					// Integer division places the line at the lower middle for odd heights.
					location = new Point(contentRectangle.Location.X, contentRectangle.Top + contentRectangle.Height / 2);
					break;

				case MarkLocation.Bottom:
					location = new Point(contentRectangle.Location.X, contentRectangle.Bottom - size.Height);
					location.Offset(0, -penWidth / 2);		// move it up half the pen width
					break;

				case MarkLocation.BelowBottom:
					location = new Point(contentRectangle.Location.X, contentRectangle.Bottom);
					location.Offset(0, (penWidth + 1) / 2);		// move it down another half the pen width
					break;

				default:
					// Any new MarkLocation value must get a case here or painting throws.
					throw new Exception("Unrecognized value for the mark location");
			}
			return new Rectangle(location, size);
		}
		/// <summary>
		/// Draws the mark part using a <see cref="Graphics"/> object and within a rectangle area.
		/// </summary>
		/// <param name="g">The <see cref="Graphics"/> object.</param>
		/// <param name="mark">The mark being painted.</param>
		/// <param name="boundingRectangle">The bounding rectangle area, including any pen
		/// width that needs to be drawn.</param>
		/// <param name="contentRectangle">The content rectangle area, excluding any pen 
		/// width to be drawn.</param>
		/// <param name="isFirstLine">Tells whether this mark part is on the first line.</param>
		/// <param name="isLastLine">Tells whther this mark part is on the last line.</param>
		public override void DrawMarkPart(Graphics g, ITextMark mark, Rectangle boundingRectangle, Rectangle contentRectangle, bool isFirstLine, bool isLastLine)
		{
			contentRectangle = DrawLine(g, contentRectangle);
		}

		/// <summary>
		/// Draw the actual horizontal line
		/// </summary>
		/// <param name="g"></param>
		/// <param name="contentRectangle"></param>
		/// <returns></returns>
		protected Rectangle DrawLine(Graphics g, Rectangle contentRectangle)
		{
			Rectangle lineRectangle = GetLineRectangle(contentRectangle, PenWidth);
			using (Pen pen = new Pen(Color, PenWidth))
			{
				// The line is drawn along the top of the strip, from its left to its right edge.
				g.DrawLine(pen, lineRectangle.Location, new Point(lineRectangle.Right, lineRectangle.Top));			 
			}
			return contentRectangle;
		}
	}
}
