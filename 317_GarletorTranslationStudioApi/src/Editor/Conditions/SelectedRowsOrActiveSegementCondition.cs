/*
 * Holds while the active view has selected rows or an active segment. Its handlers move with the
 * active view, so both ActiveSegmentChanged and SelectedRowChanged on the current view refresh the
 * value; unlike the segment condition it raises no events of its own.
 */
using System;
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Api.Editor.Conditions
{
    public class SelectedRowsOrActiveSegementCondition: ActiveDocumentViewCondition, ISelectedRowsOrActiveSegmentCondition
    {
        public SelectedRowsOrActiveSegementCondition(IEditorService editorService) : base(editorService)
        {
        }

        #region ActiveDocumentViewCondition overrides

        /// <summary>
        /// Also runs from the base constructor with a null old view, so a view already active then
        /// is subscribed; the old view loses both handlers.
        /// </summary>
        protected override void OnActiveDocumentViewChanged(ISideBySideDocumentEditingView oldActiveDocumentView, ISideBySideDocumentEditingView newActiveDocumentView)
        {
            base.OnActiveDocumentViewChanged(oldActiveDocumentView, newActiveDocumentView);
            if (oldActiveDocumentView != null)
            {
                oldActiveDocumentView.ActiveSegmentChanged -= activeDocumentView_ActiveSegmentChanged;
                oldActiveDocumentView.SelectedRowChanged -= activeDocumentView_SelectedRowChanged;
            }
            if (newActiveDocumentView != null)
            {
                newActiveDocumentView.ActiveSegmentChanged += activeDocumentView_ActiveSegmentChanged;
                newActiveDocumentView.SelectedRowChanged += activeDocumentView_SelectedRowChanged;
            }
        }

        private void activeDocumentView_ActiveSegmentChanged(object sender, EventArgs e)
        {
            UpdateValue();
        }

        /// <summary>
        /// The row event arguments are not used; any selection change just re-evaluates.
        /// </summary>
        private void activeDocumentView_SelectedRowChanged(object sender, RowChangedEventArgs e)
        {
            UpdateValue();
        }

        protected override bool GetValue()
        {
            // Short-circuiting keeps ActiveView from being dereferenced while null.
            return base.GetValue() && ActiveView != null && (ActiveView.HasSelectedRows || ActiveView.HasActiveSegment);
        }

        #endregion ActiveDocumentViewCondition overrides

    }
}
