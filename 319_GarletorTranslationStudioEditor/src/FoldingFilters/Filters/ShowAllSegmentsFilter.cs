/*
 * Folding filter that shows every segment row and folds all other rows, whatever their status.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Filters
{
	internal class ShowAllSegmentsFilter : IFoldingFilterDropDownElement, IFoldingFilter
	{
		public string Id
		{
			get
			{
				return "FoldingFilter_AllSegments";
			}
		}

		public string Name
		{
			get
			{
				return StringResources.FoldingFilterAllSegments_Name;
			}
		}

		public string GroupId
		{
			get
			{
				return "FoldingFilterHeaderAllSegments";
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
			// No segment property is read, so locked, draft and confirmed segments all pass alike.
			return row.IsSegment;
		}
	}
}
