/*
 * Folding filter that leaves visible only segment rows whose confirmation level is Draft, listed
 * under the segment-types group of the filter drop-down.
 */
using Garletor.Core.Globalization;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Filters
{
	internal class DraftSegmentsFilter : IFoldingFilterDropDownElement, IFoldingFilter
	{
		public string Id
		{
			get
			{
				return "FoldingFilter_DraftSegments";
			}
		}

		public string Name
		{
			get
			{
				return StringResources.FoldingFilterDraftSegments_Name;
			}
		}

		public string GroupId
		{
			get
			{
				return "FoldingFilterHeaderSegmentTypes";
			}
		}

		public bool Visible
		{
			get
			{
				return true;
			}
		}

		public bool SetRowVisibility(IRowInfo row)
		{
			// Non-segment rows short-circuit to false before the segment is read, so they are
			// always folded.
			return row.IsSegment && row.SegmentContainer.Segment.Properties.ConfirmationLevel == ConfirmationLevel.Draft;
		}
	}
}
