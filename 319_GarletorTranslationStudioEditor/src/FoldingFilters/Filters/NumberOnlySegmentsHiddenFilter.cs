/*
 * Folding filter that inverts the number-only filter. It shows segment rows that have content and
 * are not a single number.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Filters
{
	internal class NumberOnlySegmentsHiddenFilter : IFoldingFilterDropDownElement, IFoldingFilter
	{
		private readonly IEditorService _editorService;

		public string Id
		{
			get
			{
				return "FoldingFilter_NumberOnlySegmentsHidden";
			}
		}

		public string Name
		{
			get
			{
				return StringResources.FoldingFilterNumberOnlySegmentsHidden_Name;
			}
		}

		public string GroupId
		{
			get
			{
				return "FoldingFilterHeaderSegmentContent";
			}
		}

		public bool Visible
		{
			get
			{
				return true;
			}
		}

		public NumberOnlySegmentsHiddenFilter(IEditorService editorService)
		{
			_editorService = editorService;
		}

		public bool SetRowVisibility(IRowInfo row)
		{
			if (!row.IsSegment)
			{
				return false;
			}
			Garletor.FileTypeSupport.Framework.BilingualApi.ISegment segment = row.SegmentContainer.Segment;
			// An empty segment would also fail the number test and would then be shown by the
			// negation below; this check keeps it folded instead.
			if (segment.Count == 0)
			{
				return false;
			}
			TranslatableDocument translatableDocument = _editorService.ActiveDocument as TranslatableDocument;
			if (translatableDocument == null)
			{
				return false;
			}
			bool isSource = row.ParagraphContainer.Paragraph.IsSource;
			// Negated, so any segment that NumberOnlyUtil rejects stays visible, including one
			// whose first character is not numeric.
			return !NumberOnlyUtil.IsNumberOnlySegment(segment, translatableDocument, isSource);
		}
	}
}
