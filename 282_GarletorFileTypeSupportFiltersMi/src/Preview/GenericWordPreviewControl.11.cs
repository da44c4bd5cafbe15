using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.PreviewControls;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities;


namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview
{
	public abstract partial class GenericWordPreviewControl : UserControl
	{
		/// <summary>
		/// Returns a segment reference that points to the selected segment
		/// in the Preview Window.
		/// </summary>
		public SegmentReference GetSelectedSegment()
		{
			dynamic range = GetSelectedRange();
			// No selected range yields no segment.
			if (range == null) return null;
			// Extend to the story's end so the parsed text runs from the selection onward and
			// still holds the segment reference.
			range.End = range.StoryLength;

			SegmentReference segRef = ParseSegmentReference(range.Text);
			return segRef;
		}
	}
}
