/*
 * Binds Select All to the side-by-side view. It is enabled only while the view has an active
 * target segment; this is recomputed at construction and whenever the active segment changes.
 * Executing it calls the view's SelectAll.
 */
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.Editing;
using Garletor.TranslationStudio.Common.RetargetableActions;
using System;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.ActionHandlers
{
    public class SelectAllActionHandler : AbstractKeyedRetargetableActionHandler
    {
        private readonly SideBySideDocumentEditingView _view;

        public override string Key
        {
            get { return "SelectAllAction"; }
        }

        public SelectAllActionHandler(SideBySideDocumentEditingView view)
        {
            _view = view;
            _view.ActiveSegmentChanged += _view_ActiveSegmentChanged;
            UpdateEnabled();
        }

        private void _view_ActiveSegmentChanged(object sender, EventArgs e)
        {
            UpdateEnabled();
        }

        public override void Execute()
        {
            _view.SelectAll();
        }

        private void UpdateEnabled()
        {
            // Selection changes are not watched; only moving to another segment, or to none,
            // changes Enabled.
            Enabled = _view.ActiveTargetSegment != null;
        }

        public override void Dispose()
        {
            if (_view != null)
            {
                _view.ActiveSegmentChanged -= _view_ActiveSegmentChanged;
            }
        }
    }
}
