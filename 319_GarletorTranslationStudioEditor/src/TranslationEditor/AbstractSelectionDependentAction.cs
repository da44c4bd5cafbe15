/*
 * Keeps an editor action's state in step with the selection of the active editing view. When the
 * active view changes, it moves its SelectionChanged subscription to the new view, and each
 * selection change re-runs UpdateAction.
 */
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// An editor action whose state depends on the selection in the active editing view: it is updated whenever
    /// the selection changes.
    /// </summary>
    public abstract class AbstractSelectionDependentAction : AbstractActiveSegmentAction
    {
        private IDocumentEditingView _observedView;

        protected AbstractSelectionDependentAction(string id, string text, IEditorService editorService)
            : base(id, text, editorService)
        {
        }

        protected override void OnActiveViewChanged()
        {
            // Detaching from the previous view first stops a view that is no longer active from
            // updating this action.
            if (_observedView != null)
            {
                _observedView.SelectionChanged -= View_SelectionChanged;
            }
            _observedView = ActiveEditingView;
            if (_observedView != null)
            {
                _observedView.SelectionChanged += View_SelectionChanged;
            }
            base.OnActiveViewChanged();
        }

        private void View_SelectionChanged(IDocumentEditingView view)
        {
            OnSelectionChanged();
        }

        protected virtual void OnSelectionChanged()
        {
            UpdateAction();
        }
    }
}
