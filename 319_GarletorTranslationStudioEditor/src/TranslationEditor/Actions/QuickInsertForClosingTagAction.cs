/*
 * Binds a keyboard shortcut to an editor command that makes the side-by-side editing view's
 * Intellisense insert closing tags. The view is cached each time the active document changes. The
 * command is enabled only while that cached view is editable, and Execute checks once more before
 * inserting.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    [Shortcut(Keys.RButton | Keys.MButton | Keys.Back | Keys.ShiftKey | Keys.Space | Keys.F17 | Keys.Control)]
    class QuickInsertForClosingTagAction : AbstractSelectionDependentAction
    {
        /// <summary>
        /// Null when the active document has no view or its view is not a
        /// SideBySideDocumentEditingView.
        /// </summary>
        private SideBySideDocumentEditingView _editingView;

        public QuickInsertForClosingTagAction(IEditorService editorService) : 
            base("Intellisense.QuickInsertForClosingTags", StringResources.ChangeCaseAction, editorService)
        {
        }

        protected override void OnInit()
        {
            base.OnInit();
            UpdateAction();
        }

        public override void Execute()
        {
            // Only this method checks the suggestion window, not IsActionEnabled, so the command
            // can be enabled yet do nothing while suggestions are showing.
            if (_editingView.Intellisense.Editable && !_editingView.Intellisense.IsSuggestionWindowActive)
            {
                _editingView.Intellisense.QuickInsertForClosingTags();
            }
        }

        protected override bool IsActionEnabled()
        {
            return _editingView != null && _editingView.Intellisense.Editable && base.IsActionEnabled();
        }

        protected override void OnActiveDocumentChanged()
        {
            // The as cast yields null for any other view type, and IsActionEnabled then reports
            // false. The field is set before the base handler runs, so that handler sees the new
            // view.
            _editingView = ActiveDocument?.ActiveView as SideBySideDocumentEditingView;
            base.OnActiveDocumentChanged();
        }
    }
}
