/*
 * Keeps the active document's side-by-side view in a field, refreshed on each document change, and
 * enables the action only while that view exists, its Intellisense is editable and the base class
 * allows it. Execute checks editability again and opens the tag formatting window.
 */
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    /// <summary>
    /// Opens the tag formatting window at the caret of the active target segment: the source segment's tags the
    /// target lacks, to insert one.
    /// </summary>
    class LaunchTagFormattingWindowAction : AbstractSelectionDependentAction
    {
        private SideBySideDocumentEditingView _editingView;

        public LaunchTagFormattingWindowAction(IEditorService editorService) :
            base("Intellisense.LaunchTagFormattingWindow", StringResources.LaunchTagFormattingWindowAction_Name, editorService)
        {
        }

        protected override void OnInit()
        {
            base.OnInit();
            UpdateAction();
        }

        public override void Execute()
        {
            // Checks at run time as well as when enabling, and does not launch while the
            // suggestion window is active.
            if (_editingView.Intellisense.Editable && !_editingView.Intellisense.IsSuggestionWindowActive)
            {
                _editingView.Intellisense.LaunchTagFormattingWindow();
            }
        }

        protected override bool IsActionEnabled()
        {
            return _editingView != null && _editingView.Intellisense.Editable && base.IsActionEnabled();
        }

        protected override void OnActiveDocumentChanged()
        {
            // A view of any other type gives null, which makes IsActionEnabled return false.
            _editingView = ActiveDocument?.ActiveView as SideBySideDocumentEditingView;
            base.OnActiveDocumentChanged();
        }
    }
}
