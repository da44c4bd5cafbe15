/*
 * Opens the find dialog supplied by the find-and-replace base class with its find control showing.
 * The command is enabled only while the editor service has an active document; this is
 * re-evaluated at construction and on every active-document change. Disposal detaches that
 * subscription before the base class's own cleanup.
 */
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Editing;
using Garletor.TranslationStudio.Editor.FindAndReplace;
using System.Windows.Forms;
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.ActionHandlers
{
	public class FindActionHandler : FindAndReplaceActionHandler
	{
		private readonly IEditorService _editorService;
		public override string Key => "Find";

		public FindActionHandler(IFindAndReplaceProvider provider, IEditorService editorService) 
			: base(provider)
		{
			_editorService = editorService;
			_editorService.ActiveDocumentChanged += _editorService_ActiveDocumentChanged;
			UpdateEnabled();
		}

		private void _editorService_ActiveDocumentChanged(IDocument document)
		{
			UpdateEnabled();
		}

		public override void Execute()
		{
			// The provider is reset before the dialog is shown; a null provider skips the reset.
			Provider?.Reset();
			// Dialog is cast to Form so Show can open it modelessly, leaving the editor usable
			// while the dialog stays open.
			var form = (Form) Dialog;
			Dialog.ShowFindControl();
			form.Show();
		}

		private void UpdateEnabled()
		{
			Enabled = _editorService.ActiveDocument != null;
		}

		public override void Dispose()
		{
			_editorService.ActiveDocumentChanged -= _editorService_ActiveDocumentChanged;
			base.Dispose();
		}
	}
}
