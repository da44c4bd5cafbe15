/*
 * Draws a 1-0 alignment, one source segment with no target, as an unmatched stub that runs right
 * from the left edge of the source segment's rectangle.
 */
using System.Drawing;
using Garletor.Core.Processing.Alignment.Core;

namespace Garletor.TranslationStudio.AlignmentEditor.EditorControl.AlignmentColumn
{
    internal class Alignment10Renderer : AbstractAlignmentUnmatchedRenderer
    {
        public Alignment10Renderer(AlignmentColumn alignmentColumn) : base(alignmentColumn) { }

        public override bool CanDrawAlignment(AlignmentData alignment)
        {
            // We can only draw the unmatched alignment if there are only unmatched LEFT ids - aka 1 - 0
            return alignment.LeftIds.Count == 1 && alignment.RightIds.Count == 0;
        }

        public override void DrawAlignment(Graphics graphics, AlignmentData alignment)
        {
            // Both offsets are read once, before the loop, and used for every left id.
            var verticalScrollOffSourceSide = AlignmentColumn.AlignmentEditor.Source.VerticalScrollOffset;
            var verticalScrollOffTargetSide = AlignmentColumn.AlignmentEditor.Target.VerticalScrollOffset;

            foreach (var leftId in alignment.LeftIds)
            {
                var leftRectangle = GetRectangle(leftId, true);
                if (!leftRectangle.IsEmpty)
                {
                    // Y is shifted by the target offset minus the source offset, as in
                    // DrawDefaultAlignment: Y=40, Height=20, target 10, source 4 gives
                    // 40+10+10-4=56.
                    var start = new Point(leftRectangle.Left, leftRectangle.Y + leftRectangle.Height / 2 + verticalScrollOffTargetSide - verticalScrollOffSourceSide);
                    // A quarter of the width: Left=0, Width=80 gives end.X=20. Since start.X <
                    // end.X, the cap is drawn out to 22.
                    var end = new Point(leftRectangle.Left + leftRectangle.Width / 4, start.Y);
                    DrawUnmatchedAlignment(graphics, start, end, alignment.Confirmed);
                }
            }
        }
    }
}
