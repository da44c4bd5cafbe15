using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word
{
    public abstract partial class GenericWordPreviewControl : UserControl
    {
        #region [Search target shape]

        /// <summary>
        /// A method to find the target word text range.
        /// </summary>
        private object FindTextRangeInShape(dynamic shape, SegmentReference segment)
        {
            // it's easier to traverse through shapes which have text

            var foundTargetShape = ShapeHasText(shape);
            // A text shape that does not hold the segment falls through to null; its group and
            // canvas are searched only when it has no text.
            if (foundTargetShape)
            {
                // Only reached when HasText is nonzero, so the text range is read from shapes that
                // actually carry text.
                dynamic range = shape.TextFrame.TextRange;

                // compare the segment translation unit with the text range
                var rangeHasTargetSegment = FindSelectedSegmentInRange(segment, range);

                // if this is the targeted range, store this as a found range
                if (rangeHasTargetSegment)
                    return range;
            }
            else
            {
                // PowerPoint, if you select a text shape which is encapsulated in a group, it will select the whole group as one shape
                // here, we have to continue the search by iterating through all shapes in the group and see if some of the shapes
                // are textboxes (or tables), in which case we would continue the search in those specific shapes as deep as needed
                // however, if shape doesn't represent a group, we have to continue through the shapes of the parent canvas
                // shape, which could be a slide and somewhere through one of the slide placeholders, we should eventually find
                // the targeted text range
                var groupShapes = GetGroupShapes(shape);
                // Group members are searched before the canvas, so a match inside the selected
                // group wins over one elsewhere on the slide.
                var foundTarget = FindTextRangeInShapes(groupShapes, segment);
                if (foundTarget != null)
                    return foundTarget;

                // Falls back to the parent canvas, such as a slide, when the group search finds
                // nothing.
                var canvasShapes = GetCanvasShapes(shape);
                foundTarget = FindTextRangeInShapes(canvasShapes, segment);
                if (foundTarget != null)
                    return foundTarget;
            }

            // Null means no searched range held the segment; callers must handle it.
            return null;
        }

        /// <summary>
        /// Checks whether the text frame of a shape holds text.
        /// </summary>
        private static object ShapeHasText(dynamic shape) => shape.TextFrame.HasText != 0;

        #endregion
    }
}
