/*
 * A toolbar action that replaces the active target range in the side-by-side editor with the
 * selected target term from the hit list. OnInit creates the condition whose SelectedTargetTerm
 * Execute later reads, and that condition also gates when the action is enabled. Execute then
 * positions the caret using EditorTermbaseProvider.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Terminology.Actions.Conditions;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Garletor.TranslationStudio.Editor.Util;

namespace Garletor.TranslationStudio.Editor.Terminology.Actions
{
	internal class InsertTermTranslationAction : AbstractAction, IDynamicAction
	{
		private readonly IEditorService _editorService;
		private readonly IEventAggregator _eventAggregator;

		private HitListTargetTermSelectedCondition _condition;

		public InsertTermTranslationAction(string id, IEditorService editorService, IEventAggregator eventAggregator)
		{
			_editorService = editorService;
			_eventAggregator = eventAggregator;
            // The Insert key name is used only to build the tooltip text, for example "<label>
            // (<key name>)". No shortcut is registered here.
            Keys value = Keys.Insert;
            KeysConverter keysConverter = new KeysConverter ();
            Id = id;
			Text = StringResources.MultiTermInsertTermTranslation;
			Style = ActionStyle.Button;
			Icon = ImageResources.InsertTermTranslation;
			ToolTipText = StringResources.MultiTermInsertTermTranslation + " (" + keysConverter.ConvertToString (value) + ")";
		}

		protected override void OnInit()
		{
			// The condition is created here rather than in the constructor. Execute dereferences
			// _condition, so OnInit must run before Execute.
			_condition = new HitListTargetTermSelectedCondition(_eventAggregator, _editorService);
			EnabledCondition = _condition;
			base.OnInit ();
		}

		public override void Execute()
		{
			// Nothing happens unless the active document is translatable and its active view is
			// the side-by-side editing view.
			if (_editorService.ActiveDocument is ITranslatableDocument editorController)
			{
				if (editorController.ActiveView is not SideBySideDocumentEditingView viewPart) return;

				viewPart.Focus();

				// Selection is read after Focus. A null selection counts as empty.
				var initialSelection = viewPart.SideBySideEditor.Target.Selection;
				// Do not expand when selection is empty
				var selectionIsEmpty = initialSelection?.IsEmpty ?? true;

				// "jump" to target selection when it was made in the source or the view part is not it's previously active document view part
				viewPart.TargetDocument.MoveActiveRange(initialSelection);

				// replace active target range with current source or target term
				var range = editorController.ReplaceTargetRangeWithText(viewPart.TargetDocument.ActiveRange, _condition.SelectedTargetTerm.Text, StringResources.TranslatableDocument_InsertTermText_UndoBuffer);
                // The emptiness flag captured before the replacement decides how the caret is
                // placed. A null result leaves the selection as the replacement left it.
                var selectionRange = EditorTermbaseProvider.GetSelectionRangeAfterInsertTerm(range, selectionIsEmpty);
				if (selectionRange != null)
                {
                    // move cursor to proper position after insert term operation
                    viewPart.SideBySideEditor.Target.Selection.MoveTo(selectionRange);
                }
			}
		}
	}
}
