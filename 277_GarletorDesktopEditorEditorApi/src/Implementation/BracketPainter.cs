using System.Drawing;

namespace Garletor.DesktopEditor.EditorApi.Implementation
{
	/// <summary>
	/// A mark painter that brackets a text range: a line along the bottom of the text, with short
	/// upright strokes where the range starts and ends.
	/// </summary>
	public class BracketPainter : HorizontalLinePainter
	{
		public BracketPainter()
		{
			Location = MarkLocation.Bottom;
		}

		public override Rectangle GetMarkPartBounds(Graphics g, ITextMark mark, Rectangle contentRectangle, bool isFirstLine, bool isLastLine)
		{
			// The strokes reach up a third of the text height from the line.
			Rectangle lineRectangle = GetLineRectangle(contentRectangle, PenWidth);
			int strokeHeight = contentRectangle.Height / 3;
			return Rectangle.FromLTRB(lineRectangle.Left, lineRectangle.Top - strokeHeight,
			                          lineRectangle.Right, lineRectangle.Bottom);
		}

		public override void DrawMarkPart(Graphics g, ITextMark mark, Rectangle boundingRectangle, Rectangle contentRectangle, bool isFirstLine, bool isLastLine)
		{
			DrawLine(g, contentRectangle);
			Rectangle lineRectangle = GetLineRectangle(contentRectangle, PenWidth);
			int strokeTop = lineRectangle.Top - contentRectangle.Height / 3;
			using (Pen pen = new Pen(Color, PenWidth))
			{
				// Only the line that holds the start or end of the range gets its stroke.
				if (isFirstLine)
				{
					g.DrawLine(pen, lineRectangle.Left, lineRectangle.Top, lineRectangle.Left, strokeTop);
				}
				if (isLastLine)
				{
					g.DrawLine(pen, lineRectangle.Right, lineRectangle.Top, lineRectangle.Right, strokeTop);
				}
			}
		}
	}
}
