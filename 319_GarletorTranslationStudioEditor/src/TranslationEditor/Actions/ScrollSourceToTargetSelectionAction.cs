/*
 * Scrolls the source pane to the target selection in the active view. It tracks an active-view
 * condition and is enabled when the condition holds, a view exists, and that view does not
 * auto-scroll its source.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    class ScrollSourceToTargetSelectionAction : AbstractAction
    {
        private readonly IActiveDocumentViewCondition _condition;

        public ScrollSourceToTargetSelectionAction(IActiveDocumentViewCondition condition)
        {
            _condition = condition;
        }

        protected override void OnInit()
        {
            base.OnInit();
            _condition.ValueChanged += _condition_ValueChanged;
            // The starting state uses the condition value alone. The view and AutoScrollSource
            // checks apply from the first ValueChanged onward.
            Enabled = _condition.Value;
        }

        private void _condition_ValueChanged(Garletor.Desktop.Platform.Extensions.ICondition condition)
        {
            UpdateValue();
        }

        public override void Execute()
        {
            _condition.ActiveView.ScrollSourceToTargetSelection();
        }

        private void UpdateValue()
        {
            if (_condition.ActiveView == null)
            {
                Enabled = false;
                return;
            }
            // For example, with the condition true and AutoScrollSource on, this gives false. The
            // manual scroll is therefore offered only while auto-scroll is off.
            Enabled = _condition.Value && !_condition.ActiveView.AutoScrollSource;
        }
    }
}
