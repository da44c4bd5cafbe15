/*
 * Searches a Word shape collection through late-bound calls for the first shape whose text-frame
 * range contains a segment, and reads canvas items, group items or text range from a shape,
 * returning null whenever the access throws.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word
{
		public abstract partial class GenericWordPreviewControl : UserControl
		{
			private object FindTextRangeInShapes(dynamic dyShapes, SegmentReference segment){
				if (dyShapes == null) return null;
				// Shape indexing starts at 1, so the loop covers 1 through Count inclusive.
				int index = 1;
				while (
					index <= dyShapes.Count
						)
				{
					if (
						ShapeHasText(dyShapes[index])
							)
					{
						// get range of the textframe
						dynamic rangeDyTextframe = GetTextRange(dyShapes[index]);
						// check if range of textframe contain the segment
						dynamic foundRange =
							FindSelectedSegmentInRange(segment,
							rangeDyTextframe);
						if (foundRange)
						{
							// Returns the whole text-frame range rather than the search result.
							return rangeDyTextframe;
						}
					}
					index++;
				}
				return null;
			}
			private object GetCanvasShapes(dynamic shape)
			{
				// Any exception is swallowed, so callers must treat null as missing.
				try {
					return shape.CanvasItems;
					}
				catch
				{
					return null;
				}
			}
			private object GetGroupShapes(dynamic shape)
			{
				try
				{
					return shape.GroupItems;
				}
				catch
				{
					return null;
				}
			}
			private object GetTextRange(dynamic shape)
			{
				try
				{
					return shape.TextFrame.TextRange;
				}
				catch
				{
					return null;
				}
			}
	}

}
