/*
 * Empties the active target segment of the condition's active document, with Enabled kept equal to
 * the condition's value.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    /// <summary>
    /// Empties the active target segment, as one edit. Enabled while there is an active segment.
    /// </summary>
    internal class ClearTargetSegmentAction : AbstractAction
    {
        private readonly IActiveSegmentCondition _condition;

        public ClearTargetSegmentAction(IActiveSegmentCondition condition)
        {
            _condition = condition;
        }

        protected override void OnInit()
        {
            base.OnInit();
            _condition.ValueChanged += Condition_ValueChanged;
            // Enabled is taken from the current value here because ValueChanged only reports later
            // changes.
            Enabled = _condition.Value;
        }

        private void Condition_ValueChanged(ICondition condition)
        {
            Enabled = _condition.Value;
        }

        public override void Execute()
        {
            // The document and view are read from the condition at the time of the call rather
            // than cached, so the segment cleared is the one active now.
            _condition.ActiveDocument.ClearTargetSegment(_condition.ActiveView.ActiveTargetSegment, false);
        }
    }
}
