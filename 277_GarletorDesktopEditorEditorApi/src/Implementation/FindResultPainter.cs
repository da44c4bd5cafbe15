using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace Garletor.DesktopEditor.EditorApi.Implementation
{
	/// <summary>
	/// This <see cref="AbstractMarkPainter"/> implementation draws find results.
	/// </summary>
	public sealed class FindResultPainter : AbstractMarkPainter
	{
		/// <summary>
		/// Color.FromArgb on the parsed hex value takes the highest byte as alpha, giving a
		/// semi-transparent fill.
		/// </summary>
		private Color _fillColor = Color.FromArgb(Convert.ToInt32("69FF7F00", 16));

		/// <summary>
		/// Gets or sets the color to fill. The default is a semi-transparent orange.
		/// </summary>
		/// <value>The color.</value>
		public Color FillColor
		{
			get { return _fillColor; }
			set { _fillColor = value; }
		}

		/// <summary>
		/// Gets or sets the pen color.
		/// </summary>
		/// <value>The color.</value>
		public Color PenColor
		{
			// The pen colour shares storage with the inherited Color property.
			get { return Color; }
			set { Color = value; }
		}

		/// <summary>
		/// Instantiates a new instance of <see cref="FindResultPainter"/>
		/// </summary>
		public FindResultPainter()
		{
			PenWidth = 1;
		}

		/// <summary>
		/// Builds the outline of one line's part of a mark; open sides are left out so multi-line
		/// marks read as one shape.
		/// </summary>
		private List<GraphicsPath> GetOutlinePaths(ITextMark mark, Rectangle contentRectangle, bool isFirstLine, bool isLastLine)
		{
			List<GraphicsPath> paths = new List<GraphicsPath>();
			GraphicsPath path = new GraphicsPath();
			path.StartFigure();

			Rectangle contentRect = new Rectangle(contentRectangle.Location, contentRectangle.Size);

			if (isFirstLine)
			{
				// On the first line the outline grows one pen width to the left so the stroke does
				// not cover the first character.
				contentRect.Offset(-PenWidth, 0);
				contentRect.Width += PenWidth;
			}
			if (isLastLine)
			{
				// On the last line the outline grows to the right for the same reason at the end.
				contentRect.Width += PenWidth;
			}

			// A mark on a single line gets a closed rectangle.
			if (isFirstLine & isLastLine)
			{
				path.AddRectangle(contentRect);
			}
			else
			{
				path.AddLine(contentRect.Location, new Point(contentRect.Right, contentRect.Top));
				if (isLastLine)
				{
					path.AddLine(new Point(contentRect.Right, contentRect.Top), new Point(contentRect.Right, contentRect.Bottom));
				}
				else
				{
					// Without a right edge the top and bottom edges are separate figures, so the
					// top is stored and a new path starts.
					paths.Add(path);
					path = new GraphicsPath();
				}

				path.AddLine(new Point(contentRect.Right, contentRect.Bottom), new Point(contentRect.Left, contentRect.Bottom));

				if (isFirstLine)
				{
					// The left edge closes the shape only on the first line; middle lines keep
					// only top and bottom.
					path.AddLine(new Point(contentRect.Left, contentRect.Bottom), contentRect.Location);
				}
			}

			paths.Add(path);

			return paths;
		}

		private Pen GetPen()
		{
			Pen pen = new Pen(PenColor, PenWidth);
			// Round joins keep the corners of the outline from looking notched.
			pen.LineJoin = LineJoin.Round;
            return pen;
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
			List<GraphicsPath> paths = GetOutlinePaths(mark, contentRectangle, isFirstLine, isLastLine);

			// The fill covers only the content area, so the outline is drawn over its edges
			// afterwards.
			using (Brush brush = new SolidBrush(FillColor))
				g.FillRectangle(brush, contentRectangle);

			using (Pen pen = GetPen())
			{
				foreach (var path in paths)
				{
					g.DrawPath(pen, path);
				}
			}
		}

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
			List<GraphicsPath> paths = GetOutlinePaths(mark, contentRectangle, isFirstLine, isLastLine);

			// The first path's bounds replace the empty starting rectangle, so point 0,0 is not
			// included unless a path reaches it.
			Rectangle bounds = new Rectangle();
			using (Pen pen = GetPen())
			{
				foreach (var path in paths)
				{
					// Bounds are widened by the pen so the invalidated area covers the whole
					// stroke.
					Rectangle r = ConvertToRectangle(path.GetBounds(new Matrix(), pen));
					bounds = bounds.IsEmpty ? r : Combine(bounds, r);
				}
			}
			return bounds;
		}

		/// <summary>
		/// Returns the smallest rectangle enclosing both inputs.
		/// </summary>
		private static Rectangle Combine(Rectangle r1, Rectangle r2)
		{
			Point topleft = new Point(Math.Min(r1.Left, r2.Left), Math.Min(r1.Top, r2.Top));
			Point bottomright = new Point(Math.Max(r1.Right, r2.Right), Math.Max(r1.Bottom, r2.Bottom));
			return new Rectangle(topleft, new Size(bottomright.X - topleft.X, bottomright.Y - topleft.Y));
		}
	}
}
