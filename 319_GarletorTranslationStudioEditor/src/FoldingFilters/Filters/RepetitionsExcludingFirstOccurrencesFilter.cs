/*
 * Folding filter that shows repeated segments except for the first occurrence of each repetition.
 * It relies on the IsFirstOccurrence check inherited from AbstractRepetitionFoldingFilter.
 */
using Garletor.Core.Globalization;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Filters
{
	internal class RepetitionsExcludingFirstOccurrencesFilter : AbstractRepetitionFoldingFilter, IFoldingFilterDropDownElement, IFoldingFilter
	{
		/// <summary>
		/// The editor service is only passed on to the base class.
		/// </summary>
		public RepetitionsExcludingFirstOccurrencesFilter(IEditorService editorService)
			: base(editorService)
		{
		}

		public string Id
		{
			get
			{
				return "FoldingFilter_RepetitionsExcludingFirstOccurrences";
			}
		}

		public string Name
		{
			get
			{
				return StringResources.FoldingFilterRepetitionsExcludingFirstOccurrences_Name;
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
			// Rows that are not segments, have no translation origin, or are not flagged as
			// repeated are hidden before the first-occurrence test runs.
			if (!row.IsSegment || row.SegmentContainer.Segment.Properties.TranslationOrigin == null || !row.SegmentContainer.Segment.Properties.TranslationOrigin.IsRepeated)
			{
				return false;
			}
			// Negated, so this filter and the first-occurrences filter split the repeated segments
			// between them.
			return !IsFirstOccurrence(row.SegmentContainer.Segment);
		}
	}
}
