/*
 * Folding filter that shows segment rows carrying tracked revisions, using the row's
 * ContainsRevisions flag, in the review group.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Filters
{
	internal class TrackChangesFilter : IFoldingFilterDropDownElement, IFoldingFilter
	{
		public string Id
		{
			get
			{
				return "FoldingFilter_TrackChanges";
			}
		}

		public string Name
		{
			get
			{
				return StringResources.FoldingFilterTrackChangesFilter_Name;
			}
		}

		public string GroupId
		{
			get
			{
				return "FoldingFilterHeaderReview";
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
			// A non-segment row folds even when it reports revisions, because IsSegment is tested
			// first.
			return row.IsSegment && row.ContainsRevisions;
		}
	}
}
