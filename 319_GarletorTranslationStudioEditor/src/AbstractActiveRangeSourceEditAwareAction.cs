/*
 * Disables a range action while source editing is switched on in the side-by-side editor, and
 * re-evaluates the action whenever that mode toggles. A private reference to the active view lets
 * the toggle handler come off the previous view before going onto the new one. The base class then
 * rewires selection and focus handling.
 */
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using System;

namespace Garletor.TranslationStudio.Editor
{
    public abstract class AbstractActiveRangeSourceEditAwareAction : AbstractActiveRangeAction
    {
        private IDocumentEditingView _activeEditingView;
        /// <summary>
        /// Created once in the constructor so the same delegate instance is added and later
        /// removed.
        /// </summary>
        private readonly EventHandler _activeSourceEditingToggled;

        protected AbstractActiveRangeSourceEditAwareAction(string id, string text, IEditorService editorService)
            : base(id, text, editorService)
        {
            _activeSourceEditingToggled = ActiveDocument_activeSourceEditingToggled;
        }

        protected override void OnActiveViewChanged()
        {
            // At this point _activeEditingView still holds the previous view, because it is
            // replaced only after unsubscribing.
            var previousView = _activeEditingView as ISideBySideDocumentEditingView;
            if (previousView != null)
            {
                previousView.SourceEditingToggled -= _activeSourceEditingToggled;
            }

            _activeEditingView = ActiveEditingView;

            var currentView = _activeEditingView as ISideBySideDocumentEditingView;
            if (currentView != null)
            {
                currentView.SourceEditingToggled += _activeSourceEditingToggled;
            }

            base.OnActiveViewChanged();
        }

        private void ActiveDocument_activeSourceEditingToggled(object sender, EventArgs e)
        {
            UpdateAction();
        }

        protected override bool IsActionEnabled()
        {
            var editingView = _activeEditingView as SideBySideDocumentEditingView;
            // Source editing mode overrides every base check; for views that are not
            // SideBySideDocumentEditingView the base rules decide alone.
            if (editingView?.SideBySideEditor != null && editingView.SideBySideEditor.SourceEditingEnabled)
            {
                return false;
            }

            return base.IsActionEnabled();
        }
    }
}
