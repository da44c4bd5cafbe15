using System;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// An editor action on the active segment of the active translatable document: it is enabled while the editing
    /// view has an active segment and follows the view's segment changes.
    /// </summary>
    public abstract class AbstractActiveSegmentAction : AbstractActiveTranslatableDocumentEditingViewAction
    {
        private ITranslatableDocumentEditingView _observedView;

        protected AbstractActiveSegmentAction(string id, string text, IEditorService editorService)
            : base(id, text, editorService)
        {
        }

        protected ITranslatableDocumentEditingView ActiveTranslatableEditingView => ActiveEditingView as ITranslatableDocumentEditingView;

        /// <summary>
        /// The target segment of the active segment pair; null when there is none.
        /// </summary>
        protected ISegmentContainerNode TargetSegmentNode => ActiveTranslatableEditingView?.ActiveTargetSegment;

        protected override void OnActiveViewChanged()
        {
            if (_observedView != null)
            {
                _observedView.ActiveSegmentChanged -= View_ActiveSegmentChanged;
            }
            _observedView = ActiveTranslatableEditingView;
            if (_observedView != null)
            {
                _observedView.ActiveSegmentChanged += View_ActiveSegmentChanged;
            }
            base.OnActiveViewChanged();
        }

        private void View_ActiveSegmentChanged(object sender, EventArgs e)
        {
            OnActiveSegmentChanged();
        }

        protected virtual void OnActiveSegmentChanged()
        {
            UpdateAction();
        }

        protected override bool IsActionEnabled()
        {
            return base.IsActionEnabled() && ActiveTranslatableEditingView.HasActiveSegment;
        }
    }
}
