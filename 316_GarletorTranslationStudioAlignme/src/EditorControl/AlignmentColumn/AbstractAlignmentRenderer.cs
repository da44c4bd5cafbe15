using System.Drawing;
using System.Drawing.Drawing2D;
using Garletor.Core.Processing.Alignment.Common;
using Garletor.Core.Processing.Alignment.Core;

namespace Garletor.TranslationStudio.AlignmentEditor.EditorControl.AlignmentColumn
{
	/// <summary>
	/// Base for the renderers that draw one alignment in the column between the source and target
	/// panes; each subclass claims the alignment shapes it handles through CanDrawAlignment.
	/// </summary>
	internal abstract class AbstractAlignmentRenderer
	{
		protected AlignmentColumn AlignmentColumn;

		protected AbstractAlignmentRenderer(AlignmentColumn alignmentColumn)
		{
			AlignmentColumn = alignmentColumn;
		}

		public abstract bool CanDrawAlignment(AlignmentData alignment);

		/// <summary>
		/// Callers should only pass alignments for which CanDrawAlignment returned true;
		/// implementations expect that shape of left and right ids.
		/// </summary>
		public abstract void DrawAlignment(Graphics graphics, AlignmentData alignment);

		protected void DrawDefaultAlignment(Graphics graphics, Rectangle leftBounds, Rectangle rightBounds, AlignmentData alignment)
		{
			// Vertical scroll offset (if line is bigger as the grid view)
			var leftVerticalScrollOffset = AlignmentColumn.AlignmentEditor.Source.VerticalScrollOffset;
			// Only the difference between the two offsets matters: start.Y is shifted by target
			// minus source so both ends share the target pane's scroll position.
			var rightVerticalScrollOffset = AlignmentColumn.AlignmentEditor.Target.VerticalScrollOffset;

			// Compute the start and end side of the align line.
			var start = new Point(leftBounds.Left, leftBounds.Y + (leftBounds.Height / 2) + rightVerticalScrollOffset - leftVerticalScrollOffset);
			// The right end takes no offset because the left end has already been moved into the
			// same coordinate frame.
			var end = new Point(rightBounds.Right, rightBounds.Y + (rightBounds.Height / 2));

			var path = new GraphicsPath();

			// Normal case. There are segments in the view port that align
			if (start.Y == end.Y)
			{
				// Simple case. Aligning on same or nearly same line. Draw bezier with only begin and endpoints
				path.AddLine(start, end);
			}
			else
			{
				// Complex case. Both panes are scrolled differently

				// Create curve with 4 points. The tangent offset is half the width of the left bounds
				var tensionOffset = leftBounds.Width / 2;

				// Set first tangent point inside the left bounds. Use left bounds, so it follows the scrolling.
				var firstTangent = new Point(leftBounds.Right - tensionOffset, start.Y);

				// Set second tangent point to the right of the left edge of the right bounds.
				var secondTangent = new Point(rightBounds.Left + tensionOffset, end.Y);

				// Both control points sit at the ends' own Y values, so the curve leaves and
				// enters horizontally; with a left width of 100, tensionOffset is 50.
				path.AddBezier(start, firstTangent, secondTangent, end);
			}

			// The previous smoothing mode is restored afterwards so later drawing on the same
			// Graphics is not anti-aliased by accident.
			SmoothingMode prevSmoothingMode = graphics.SmoothingMode;
			graphics.SmoothingMode = SmoothingMode.AntiAlias;

			// Brush and pen wrap GDI+ handles and are disposed right after drawing; the pen is
			// disposed before the brush it was built from.
			using (var gradientBrush = GetBrush(start, end, alignment))
			{
				using (var pen = GetPen(gradientBrush, alignment))
				{
					// Drawing the connection between the LeftIds and the RightIds
					graphics.DrawPath(pen, path);
				}
			}

			graphics.SmoothingMode = prevSmoothingMode;
		}

		/// <summary>
		/// The gradient runs along the start-to-end vector, so the first colour is at the left pane
		/// side and the second at the right.
		/// </summary>
		protected Brush GetBrush(Point gradientStartLeft, Point gradientEndRight, AlignmentData alignment)
		{
			// Get color of pen
			Color leftColor = GetPenColor(alignment, 1);
			Color rightColor = GetPenColor(alignment, 2);

			// gradient goes from left to right
			// if two paths with left/alignment as end point
			// the the one going further right will have a more opaque gradient
			return new LinearGradientBrush(gradientStartLeft, gradientEndRight, leftColor, rightColor);
		}

		protected Pen GetPen(Brush brush, AlignmentData alignment)
		{
			// Confirmed pairs get a solid 2px line; unconfirmed ones get a thin dashed line with
			// 8-unit dashes and 2-unit gaps.
			if (alignment.Confirmed)
			{
				return new Pen(brush, 2.0f);
			}

			return new Pen(brush, 0.80f)
			{
				DashCap = DashCap.Flat,
				DashPattern = new[] {8f, 2f}
			};
		}

		/// <summary>
		/// Highlighting takes precedence over quality, and any quality other than High, Medium or
		/// Low falls back to the ScoreNone colours.
		/// </summary>
		private Color GetPenColor(AlignmentData alignment, int penNumber)
		{
			var alignmentDisplaySettings = GetAlignmentDisplaySettings();

			if (alignmentDisplaySettings.HighlightAlignment && IsHighlightedAlignment(alignment))
			{
				return GetPenColor(penNumber, alignmentDisplaySettings.Highlighted1, alignmentDisplaySettings.Highlighted2);
			}

			switch (alignment.Quality)
			{
				case AlignmentQuality.High:
					return GetPenColor(penNumber, alignmentDisplaySettings.ScoreHigh1, alignmentDisplaySettings.ScoreHigh2);

				case AlignmentQuality.Medium:
					return GetPenColor(penNumber, alignmentDisplaySettings.ScoreMedium1, alignmentDisplaySettings.ScoreMedium2);

				case AlignmentQuality.Low:
					return GetPenColor(penNumber, alignmentDisplaySettings.ScoreLow1, alignmentDisplaySettings.ScoreLow2);
			}

			return GetPenColor(penNumber, alignmentDisplaySettings.ScoreNone1, alignmentDisplaySettings.ScoreNone2);
		}

		/// <summary>
		/// penNumber 1 selects the first colour; any other value selects the second.
		/// </summary>
		private Color GetPenColor(int penNumber, Color penColor1, Color penColor2)
		{
			if (penNumber == 1)
			{
				return penColor1;
			}

			return penColor2;
		}
		
		protected Rectangle GetRectangle(DocumentSegmentId segmentId, bool leftSideSegment)
		{
			return AlignmentColumn.AlignmentEditor.GetAlignmentColumnRectangle(segmentId, leftSideSegment);
		}
		
		protected AlignmentDisplaySettings GetAlignmentDisplaySettings()
		{
			return AlignmentColumn.GetAlignmentDisplaySettings();
		}

		protected bool IsHighlightedAlignment(AlignmentData alignment)
		{
			return AlignmentColumn.IsHighlightedAlignment(alignment);
		}
	}
}
