/*
 * Editor command, bound to Ctrl+Shift+L, that opens the term recognition window in the
 * side-by-side editing view. When the active document changes, it stores that document's view. It
 * is enabled only while the document's termbase provider is connected and the view's intellisense
 * is editable.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    [Shortcut(Keys.Control | Keys.Shift | Keys.L)]
    internal class LaunchTermRecognitionWindowAction : AbstractSelectionDependentAction
    {
        /// <summary>
        /// Null when there is no active document or when its active view is not side-by-side.
        /// </summary>
        private SideBySideDocumentEditingView _editingView;

        public LaunchTermRecognitionWindowAction(IEditorService editorService)
            : base("Intellisense.LaunchTermRecognitionWindow", PluginResources.LaunchTermRecognitionWindowAction_Name, editorService)
        {
        }

        protected override void OnInit()
        {
            base.OnInit();
            // Sets the initial enabled state once the base setup has run.
            UpdateAction();
        }

        public override void Execute()
        {
            // Does nothing while the view is read-only or a suggestion window is already open.
            if (_editingView.Intellisense.Editable && !_editingView.Intellisense.IsSuggestionWindowActive)
            {
                _editingView.Intellisense.LaunchTermRecognitionWindow();
            }
        }

        protected override bool IsActionEnabled()
        {
            var document = ActiveDocument;
            if (document == null ||
                document.TermbaseProvider == null ||
                !document.TermbaseProvider.IsConnected)
            {
                return false;
            }

            // The base check runs only after a connected termbase has been found.
            var enabled = base.IsActionEnabled();
            return null != _editingView && _editingView.Intellisense.Editable && enabled;
        }

        protected override void OnActiveDocumentChanged()
        {
            // Stored before the base handler runs, so later enablement checks read the view of the
            // new document.
            _editingView = ActiveDocument?.ActiveView as SideBySideDocumentEditingView;

            base.OnActiveDocumentChanged();
        }
    }
}
