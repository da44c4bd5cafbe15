/*
 * Folding filter that shows segment rows whose content is a single number. It hands the test to
 * NumberOnlyUtil along with the active document and the row's language side.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Filters
{
	internal class NumberOnlySegmentsFilter : IFoldingFilterDropDownElement, IFoldingFilter
	{
		/// <summary>
		/// Supplies the active document, whose language settings and tokenizers the number check
		/// needs.
		/// </summary>
		private readonly IEditorService _editorService;

		public string Id
		{
			get
			{
				return "FoldingFilter_NumberOnlySegments";
			}
		}

		public string Name
		{
			get
			{
				return StringResources.FoldingFilterNumberOnlySegments_Name;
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

		public NumberOnlySegmentsFilter(IEditorService editorService)
		{
			_editorService = editorService;
		}

		public bool SetRowVisibility(IRowInfo row)
		{
			if (!row.IsSegment)
			{
				return false;
			}
			// Without an active TranslatableDocument there is no tokenizer to use, so every row is
			// folded.
			TranslatableDocument translatableDocument = _editorService.ActiveDocument as TranslatableDocument;
			if (translatableDocument == null)
			{
				return false;
			}
			ISegment segment = row.SegmentContainer.Segment;
			// Chooses the source or target culture and tokenizer for the check.
			bool isSource = row.ParagraphContainer.Paragraph.IsSource;
			return NumberOnlyUtil.IsNumberOnlySegment(segment, translatableDocument, isSource);
		}
	}
}
