/*
 * Finds the Word range holding a given segment by walking every story range of the open document
 * and each range's chain of linked ranges, returning the first match.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview {
    public abstract partial class GenericWordPreviewControl : UserControl {
        dynamic GetRangeForSegmentFromEntireDocument(SegmentReference segment) {
            foreach (var range in _document.StoryRanges) {
                var selectedRange = range;
                do {
                    // Header or footer ranges that contain shapes are searched shape by shape, so
                    // the text range inside the matching shape is returned.
                    if (RangeStoryTypeIsHeaderOrFooter(selectedRange) && CurrentRangeHaveShapeRanges(selectedRange)) {
                        foreach (var shapeRange in selectedRange.ShapeRange) {
                            var mathingRange = FindTextRangeInShape(shapeRange, segment);
                            if (mathingRange != null) return mathingRange;
                        }
                    } else {
                        var targetRange = FindSelectedSegmentInRange(segment, selectedRange);
                        // A match returns the whole story range.
                        if (targetRange) return selectedRange;
                    }
                    // Moves to the next linked range of the same story, such as a later section's
                    // header; null ends the chain.
                    selectedRange = selectedRange.NextStoryRange;
                } while (selectedRange != null);
            }
            // No story range contained the segment.
            return null;
        }
    }
}
