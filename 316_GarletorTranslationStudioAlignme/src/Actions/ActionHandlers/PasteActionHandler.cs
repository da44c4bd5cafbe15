/*
 * Runs the Paste command for the alignment side-by-side editor. Enabled needs both the editor's
 * CanPaste and text on the clipboard. It is recomputed only at construction and on
 * SelectionChanged, so it reflects the clipboard as it was at that moment. Execute itself checks
 * only CanPaste.
 */
using System.Windows.Forms;

using Garletor.TranslationStudio.AlignmentEditor.EditorControl;
using Garletor.TranslationStudio.Common.RetargetableActions;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions.ActionHandlers
{
	class PasteActionHandler: AbstractKeyedRetargetableActionHandler
	{
		public override string Key => "Paste";

		private readonly AlignmentSideBySideEditor _editor;

		public PasteActionHandler(AlignmentSideBySideEditor editor)
		{
			_editor = editor;
			_editor.SelectionChanged += EditorOnSelectionChanged;

			UpdateEnabled();
		}

		private void EditorOnSelectionChanged(object sender, DesktopEditor.EditorApi.SelectionChangedEventArgs e)
		{
			UpdateEnabled();
		}

		private void UpdateEnabled()
		{
			Enabled = _editor.CanPaste && Clipboard.ContainsText();
		}

		public override void Execute()
		{
			if(_editor.CanPaste)
				_editor.Paste();
		}

		/// <summary>
		/// Unsubscribing from the editor's event stops selection changes from reaching this
		/// handler.
		/// </summary>
		public override void Dispose()
		{
			if(_editor != null)
				_editor.SelectionChanged -= EditorOnSelectionChanged;
		}
	}
}
