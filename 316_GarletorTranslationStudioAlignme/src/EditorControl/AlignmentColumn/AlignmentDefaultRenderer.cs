/*
 * Fallback renderer that accepts every alignment and draws one connector for each pairing of a
 * left item with a right item.
 */
using System.Drawing;

using Garletor.Core.Processing.Alignment.Core;

namespace Garletor.TranslationStudio.AlignmentEditor.EditorControl.AlignmentColumn
{
    internal class AlignmentDefaultRenderer : AbstractAlignmentRenderer
    {
        public AlignmentDefaultRenderer(AlignmentColumn alignmentColumn): base(alignmentColumn)
        {
        }
        /// <summary>
        /// Always returns true, so this renderer can handle any alignment.
        /// </summary>
        public override bool CanDrawAlignment(AlignmentData alignment)
        {
            return true;
        }
        public override void DrawAlignment(Graphics graphics, AlignmentData alignment)
        {
            // Nested loops give one DrawDefaultAlignment call per visible pair. For example, 2
            // left and 3 right ids make 6 connectors. An alignment with no ids on one side draws
            // nothing.
            foreach (var leftId in alignment.LeftIds)
            {
                Rectangle leftRect = GetRectangle(leftId, true);
                // A left item whose rectangle is empty is skipped, along with all of its pairings.
                if (leftRect.IsEmpty) continue;
                foreach(var rightId in alignment.RightIds)
                {
                    Rectangle rightRect = GetRectangle(rightId, false);
                    // A right item with an empty rectangle skips only that one pair.
                    if (rightRect.IsEmpty) continue;
                    DrawDefaultAlignment(graphics, leftRect, rightRect, alignment);
                }
            }
        }
    }
}
