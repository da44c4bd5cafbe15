/*
 * Runs the Cut command for the alignment side-by-side editor. Enabled follows the editor's CanCut,
 * which is read at construction and after each SelectionChanged event. Execute cuts only when
 * CanCut holds at the moment of the call.
 */
using Garletor.TranslationStudio.AlignmentEditor.EditorControl;
using Garletor.TranslationStudio.Common.RetargetableActions;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions.ActionHandlers
{
	class CutActionHandler: AbstractKeyedRetargetableActionHandler
	{
		public override string Key => "Cut";

		private readonly AlignmentSideBySideEditor _editor;

		public CutActionHandler(AlignmentSideBySideEditor editor)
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
			Enabled = _editor.CanCut;
		}

		public override void Execute()
		{
			if(_editor.CanCut)
				_editor.Cut();
		}

		/// <summary>
		/// Removing the subscription stops the editor's event from referencing or calling this
		/// handler.
		/// </summary>
		public override void Dispose()
		{
			if(_editor != null)
				_editor.SelectionChanged -= EditorOnSelectionChanged;
		}
	}
}
