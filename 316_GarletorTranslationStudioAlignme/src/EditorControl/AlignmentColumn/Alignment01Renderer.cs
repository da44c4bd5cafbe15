/*
 * Draws a 0-1 alignment, one target segment with no source, as an unmatched stub that runs left
 * from the right edge of the target segment's rectangle in the alignment column.
 */
using System.Drawing;
using Garletor.Core.Processing.Alignment.Core;

namespace Garletor.TranslationStudio.AlignmentEditor.EditorControl.AlignmentColumn
{
    internal class Alignment01Renderer : AbstractAlignmentUnmatchedRenderer
    {
        public Alignment01Renderer(AlignmentColumn alignmentColumn) : base(alignmentColumn) { }

        public override bool CanDrawAlignment(AlignmentData alignment)
        {
            // We can only draw the unmatched alignment if there are only unmatched RIGHT ids - aka 0 - 1.
            return alignment.LeftIds.Count == 0 && alignment.RightIds.Count == 1;
        }

        public override void DrawAlignment(Graphics graphics, AlignmentData alignment)
        {
            foreach (var rightId in alignment.RightIds)
            {
                var rightRectangle = GetRectangle(rightId, false);
                // An empty rectangle gives nothing to place the stub against, so that id is
                // skipped.
                if (!rightRectangle.IsEmpty)
                {
                    // draw line from right to left
                    Point start = new Point(rightRectangle.Right, rightRectangle.Y + rightRectangle.Height / 2);
                    // The stub is a quarter of the rectangle width long: Right=200 and Width=80
                    // give end.X=180. Unlike the 1-0 renderer, Y gets no scroll-offset correction
                    // here.
                    Point end = new Point(rightRectangle.Right - rightRectangle.Width / 4, start.Y);
                    DrawUnmatchedAlignment(graphics, start, end, alignment.Confirmed);
                }
            }
        }
    }
}
