/*
 * Folding filter that shows segment rows with at least one message attached. For each row it asks
 * the messages service for that segment's messages in the active document.
 */
using System.Linq;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Filters
{
	internal class SegmentsWithMessagesFilter : IFoldingFilterDropDownElement, IFoldingFilter
	{
		private readonly IMessagesService _messagesService;

		private readonly IEditorService _editorService;

		public SegmentsWithMessagesFilter(IMessagesService messagesService, IEditorService editorService)
		{
			_messagesService = messagesService;
			_editorService = editorService;
		}

		public string Id
		{
			get
			{
				return "FoldingFilter_SegmentsWithMessages";
			}
		}

		public string Name
		{
			get
			{
				return StringResources.FoldingFilterSegmentsWithMessages_Name;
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
			// The active document is checked before the row type. If it is not an
			// ITranslatableDocument, every row is folded.
			ITranslatableDocument translatableDocument = _editorService.ActiveDocument as ITranslatableDocument;
			if (translatableDocument == null || !row.IsSegment)
			{
				return false;
			}
			var messagesForSegment = _messagesService.GetMessagesForSegment(translatableDocument, row.SegmentContainer);
			// A null result and an empty sequence both fold the row.
			return (messagesForSegment != null && messagesForSegment.Any());
		}
	}
}
