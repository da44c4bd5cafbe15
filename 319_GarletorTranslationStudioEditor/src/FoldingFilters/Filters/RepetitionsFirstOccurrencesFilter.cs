/*
 * Folding filter that shows only the first occurrence of each repeated segment. Within repeated
 * segments it is the complement of the excluding-first-occurrences filter.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Filters
{
	internal class RepetitionsFirstOccurrencesFilter : AbstractRepetitionFoldingFilter, IFoldingFilterDropDownElement, IFoldingFilter
	{
		public RepetitionsFirstOccurrencesFilter(IEditorService editorService)
			: base(editorService)
		{
		}

		public string Id
		{
			get
			{
				return "FoldingFilter_RepetitionsFirstOccurrences";
			}
		}

		public string Name
		{
			get
			{
				return StringResources.FoldingFilterRepetitionsFirstOccurrences_Name;
			}
		}

		public string GroupId
		{
			get
			{
				return "FoldingFilterHeaderRepetitions";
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
			// The row must be a segment whose translation origin is flagged IsRepeated before the
			// inherited first-occurrence check runs.
			if (!row.IsSegment || row.SegmentContainer.Segment.Properties.TranslationOrigin == null || !row.SegmentContainer.Segment.Properties.TranslationOrigin.IsRepeated)
			{
				return false;
			}
			// Same inherited check as the excluding filter, but not negated.
			return IsFirstOccurrence(row.SegmentContainer.Segment);
		}
	}
}
