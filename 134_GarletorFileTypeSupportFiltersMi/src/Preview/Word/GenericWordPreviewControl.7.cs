using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word
{
    public abstract partial class GenericWordPreviewControl : UserControl
    {
        /// <summary>
        /// Get the selected segment (the segment whose text is selected in the preview document)
        /// </summary>
        public SegmentReference GetSelectedSegment()
        {
            dynamic selectedRange = GetSelectedRange();
            // No range means nothing is selected, so no segment is reported.
            if (selectedRange == null)
            {
                return null;
            }
            // Stretching the range to the story's end lets the segment marker after the selection
            // fall inside the text that ParseSegmentReference reads.
            selectedRange.End = selectedRange.StoryLength;
            return ParseSegmentReference(selectedRange.Text);
        }
    }
}
