/*
 * Folding filter that never folds anything: every row stays visible, whether or not it is a
 * segment.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Filters
{
	internal class ShowAllRowsFilter : IFoldingFilterDropDownElement, IFoldingFilter
	{
		public string Id
		{
			get
			{
				return "FoldingFilter_AllRows";
			}
		}

		public string Name
		{
			get
			{
				return StringResources.FoldingFilterAllRows_Name;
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
			// Unlike the all-segments filter, this also keeps non-segment rows.
			return true;
		}
	}
}
