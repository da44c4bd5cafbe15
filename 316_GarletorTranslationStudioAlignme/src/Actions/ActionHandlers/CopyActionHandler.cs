/*
 * Runs the Copy command for the alignment side-by-side editor. Enabled mirrors the editor's
 * CanCopy, which is read once at construction and again on every SelectionChanged event. Execute
 * copies only if CanCopy is still true when it runs.
 */
using Garletor.TranslationStudio.AlignmentEditor.EditorControl;
using Garletor.TranslationStudio.Common.RetargetableActions;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions.ActionHandlers
{
	class CopyActionHandler: AbstractKeyedRetargetableActionHandler
	{
		public override string Key => "Copy";

		private readonly AlignmentSideBySideEditor _editor;

		public CopyActionHandler(AlignmentSideBySideEditor editor)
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
			Enabled = _editor.CanCopy;
		}

		public override void Execute()
		{
			if(_editor.CanCopy)
				_editor.Copy();
		}

		/// <summary>
		/// Detaching the handler stops the editor's event from holding a reference to this handler
		/// and calling it.
		/// </summary>
		public override void Dispose()
		{
			if(_editor != null)
				_editor.SelectionChanged -= EditorOnSelectionChanged;
		}
	}
}
