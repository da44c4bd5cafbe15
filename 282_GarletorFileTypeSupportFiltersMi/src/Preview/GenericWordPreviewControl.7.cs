/*
 * Answers yes-or-no questions about a late-bound Word range: whether it holds shapes, and whether
 * it holds footnotes, which are checked only after its story type passes the filter.
 */
using Garletor.FileTypeSupport.Filters.Processors.Diagnostics;
using Garletor.FileTypeSupport.Filters.Processors.Properties;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview
{
    public abstract partial class GenericWordPreviewControl : UserControl
    {
        private bool CurrentRangeHaveShapeRanges(dynamic range)
        {
            return range.ShapeRange.Count > 0;
        }

        private bool CurrentRangeHaveFootnotesRanges(dynamic range)
        {
            // Short-circuit && keeps Footnotes from being read for excluded story types.
            return RangeStoryIsAbleToHaveFootnotes(range) && range.Footnotes.Count > 0;
        }

        private bool RangeStoryIsAbleToHaveFootnotes(dynamic range)
        {
            // Only story types 4, 5 and 7 are rejected; any other value passes.
            return range.StoryType != 4 && range.StoryType != 5 && range.StoryType != 7;
        }

    }
}
