/*
 * Draws the marker for an alignment that has segments on only one side: a gradient-filled closed
 * outline from a segment edge to a short stub capped by a small upright bar, with a hatch over it
 * when the alignment is not confirmed. Subclasses work out start and end from a segment rectangle
 * and call DrawUnmatchedAlignment. Colours always come from the ScoreNone pair in the display
 * settings, whatever the alignment's quality or highlight state.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Garletor.TranslationStudio.AlignmentEditor.EditorControl.AlignmentColumn
{
    internal abstract class AbstractAlignmentUnmatchedRenderer : AbstractAlignmentRenderer
    {
        protected AbstractAlignmentUnmatchedRenderer(AlignmentColumn alignmentColumn) : base(alignmentColumn) { }

        protected void DrawUnmatchedAlignment(Graphics graphics, Point start, Point end, bool drawConfirmation)
        {
            Color startColor = GetAlignmentDisplaySettings().ScoreNone1;
            Color endColor = GetAlignmentDisplaySettings().ScoreNone2;

            GraphicsPath path = new GraphicsPath();

            int lineEndOffsetX;

            // The cap sits 2 pixels beyond end in the direction the line runs: start.X=100,
            // end.X=125 gives 127, while a leftward line ending at 75 gives 73.
            if (start.X < end.X)
            {
                lineEndOffsetX = end.X + 2;
            }
            else
            {
                lineEndOffsetX = end.X - 2;
            }

            // Traced with start.Y equal to end.Y, the outline is a 2-pixel-high band from start to
            // end, then a cap 2 pixels wide running from 5 above to 7 below the line.
            path.StartFigure();
            path.AddLine(start, end);
            path.AddLine(end, new Point(end.X, end.Y - 5));
            path.AddLine(new Point(end.X, end.Y - 5), new Point(lineEndOffsetX, end.Y - 5));
            path.AddLine(new Point(lineEndOffsetX, end.Y - 5), new Point(lineEndOffsetX, end.Y + 5 + 2));
            path.AddLine(new Point(lineEndOffsetX, end.Y + 5 + 2), new Point(end.X, end.Y + 5 + 2));
            path.AddLine(new Point(end.X, end.Y + 5 + 2), new Point(end.X, end.Y + 2));
            path.AddLine(new Point(end.X, end.Y + 2), new Point(start.X, end.Y + 2));
            path.AddLine(new Point(start.X, end.Y + 2), start);
            path.CloseFigure();

            // Kept so the finally block can put the caller's smoothing mode back even if a fill
            // throws.
            var currentSmoothingMode = graphics.SmoothingMode;
            using (Brush gradientBrush = new LinearGradientBrush(start, end, startColor, endColor))
            {
                try
                {
                    graphics.FillPath(gradientBrush, path);
                    graphics.SmoothingMode = SmoothingMode.HighQuality;
                    if (!drawConfirmation)
                    {
                        // painting red does not work - because of the colors of the segment cell (pink / red already)
                        // and the palette does not support red.
                        using (var hb = new HatchBrush(HatchStyle.WideDownwardDiagonal, Color.WhiteSmoke, Color.Transparent))
                        {
                            graphics.FillPath(hb, path);
                        }
                    }
                }
                finally
                {
                    graphics.SmoothingMode = currentSmoothingMode;
                }
            }
        }
    }
}
