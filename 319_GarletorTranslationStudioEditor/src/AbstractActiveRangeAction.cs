/*
 * Enables an editor action only while one edit control of the side-by-side view has focus and
 * holds a selection with both ends set. On each active-view change, the selection and focus
 * handlers move from the old view's control to the new one, and whether that control is focused is
 * recorded. _isTargetDocumentAction decides whether that control is the target or the source. The
 * handlers keep _isTargetFocused current and call UpdateAction so IsActionEnabled is evaluated
 * again. Subclasses narrow the rule by overriding IsEnabledWithSelection.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using System;

namespace Garletor.TranslationStudio.Editor
{
    public abstract class AbstractActiveRangeAction : AbstractActiveTranslatableDocumentEditingViewAction
    {
        #region Private Fields
        /// <summary>
        /// Holds the focus state of whichever control is watched, source or target, despite the
        /// name; it is seeded on view change and then set by the focus handlers.
        /// </summary>
        protected bool _isTargetFocused;
        /// <summary>
        /// True watches the target control, false the source; it is read on each view change and in
        /// IsActionEnabled.
        /// </summary>
        protected bool _isTargetDocumentAction = true;
        #endregion

        #region Constructor
        protected AbstractActiveRangeAction(string id, string text, IEditorService editorService)
            : base(id, text, editorService)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Null when the active editing view is not a SideBySideDocumentEditingView, which makes
        /// IsActionEnabled return false.
        /// </summary>
        internal ISideBySideDocumentEditingView ActiveEditorView { get; private set; }
        #endregion

        #region Event Handling

        protected override void OnActiveViewChanged()
        {
            if (_isTargetDocumentAction)
            {
                // unsubscribe from previous view
                if (ActiveEditorView?.TargetEditControl != null)
                {
                    // Handlers come off the previous view before the reference is replaced, so an
                    // inactive view no longer triggers updates.
                    ActiveEditorView.TargetEditControl.SelectionChanged -= sideBySideEditor_Target_SelectionChanged;
                    ActiveEditorView.TargetEditControl.Control.GotFocus -= sideBySideEditor_Target_Entered;
                    ActiveEditorView.TargetEditControl.Control.LostFocus -= sideBySideEditor_Target_Left;
                }

                // The as-cast yields null for other view types, so nothing is subscribed for them.
                ActiveEditorView = ActiveEditingView as SideBySideDocumentEditingView;

                // subscribe to active view
                if (ActiveEditorView?.TargetEditControl != null)
                {
                    ActiveEditorView.TargetEditControl.SelectionChanged += sideBySideEditor_Target_SelectionChanged;
                    ActiveEditorView.TargetEditControl.Control.GotFocus += sideBySideEditor_Target_Entered;
                    ActiveEditorView.TargetEditControl.Control.LostFocus += sideBySideEditor_Target_Left;
                    // Seeds the focus state, since GotFocus will not fire for a control that
                    // already has focus.
                    _isTargetFocused = ActiveEditorView.TargetEditControl.Control.Focused;
                }
            }
            else
            {
                // unsubscribe from previous view
                if (ActiveEditorView?.SourceEditControl != null)
                {
                    ActiveEditorView.SourceEditControl.SelectionChanged -= sideBySideEditor_Target_SelectionChanged;
                    ActiveEditorView.SourceEditControl.Control.GotFocus -= sideBySideEditor_Target_Entered;
                    ActiveEditorView.SourceEditControl.Control.LostFocus -= sideBySideEditor_Target_Left;
                }

                ActiveEditorView = ActiveEditingView as SideBySideDocumentEditingView;

                // subscribe to active view
                if (ActiveEditorView?.SourceEditControl != null)
                {
                    // The same handlers as in the target branch are used; their Target names refer
                    // to the source control here.
                    ActiveEditorView.SourceEditControl.SelectionChanged += sideBySideEditor_Target_SelectionChanged;
                    ActiveEditorView.SourceEditControl.Control.GotFocus += sideBySideEditor_Target_Entered;
                    ActiveEditorView.SourceEditControl.Control.LostFocus += sideBySideEditor_Target_Left;
                    _isTargetFocused = ActiveEditorView.SourceEditControl.Control.Focused;
                }
            }

            // The base class is called only after the subscriptions and focus state reflect the
            // new view.
            base.OnActiveViewChanged();
        }

        private void sideBySideEditor_Target_Entered(object sender, EventArgs e)
        {
            _isTargetFocused = true;
            UpdateAction();
        }

        private void sideBySideEditor_Target_Left(object sender, EventArgs e)
        {
            _isTargetFocused = false;
            UpdateAction();
        }

        void sideBySideEditor_Target_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateAction();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Called only once the view exists, the watched control is focused and both selection ends
        /// are set; the default accepts any such selection.
        /// </summary>
        protected virtual bool IsEnabledWithSelection(IContentSelection selection)
        {
            return true;
        }
        #endregion

        #region Overrides

        protected override bool IsActionEnabled()
        {
            // Each check short-circuits, so later checks may assume a non-null view.
            if (!base.IsActionEnabled() || ActiveEditorView == null)
            {
                return false;
            }

            var selection =
                    _isTargetDocumentAction
                    ? ActiveEditorView.TargetEditControl?.Selection
                    : ActiveEditorView.SourceEditControl?.Selection;
            if (selection == null)
            {
                return false;
            }

            if (!_isTargetFocused)
            {
                return false;
            }

            // Both ends are required: a selection with From set but Upto null disables the action
            // without calling IsEnabledWithSelection.
            return selection.From != null && selection.Upto != null && IsEnabledWithSelection(selection);
        }
        #endregion
    }
}
