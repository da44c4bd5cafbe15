/*
 * Command that moves the active editor view to the previous segment, enabled only while an active
 * segment exists and a preceding segment container node can be found.
 */
using System;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Common.Editing;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    [Shortcut(Keys.Control | Keys.Space | Keys.MButton | Keys.RButton)]
    internal class MoveToPreviousSegmentAction : AbstractAction
    {
        private readonly IActiveSegmentCondition _condition;

        public MoveToPreviousSegmentAction(IActiveSegmentCondition condition)
        {
            _condition = condition;
        }

        protected override void OnInit()
        {
            base.OnInit();

            _condition.ActiveSegmentChanged += OnActiveSegmentChanged;
            // Until the first ActiveSegmentChanged event, the enabled state reflects only the
            // condition value, without the previous-node search.
            Enabled = _condition.Value;
        }

        private void OnActiveSegmentChanged(object sender, EventArgs e)
        {
            Enabled = IsActionEnabled();
        }

        private bool IsActionEnabled()
        {
            if (!_condition.Value)
                return false;

            // Null means no preceding segment container exists, which disables the action.
            var node = FilterFrameworkUtilities.FindPreviousSegmentContainerNode(_condition.ActiveView.ActiveTargetSegment);
            return node != null;
        }

        public override void Execute()
        {
            // Unlike the next-segment command, no navigation filter is passed here.
            _condition.ActiveView.MoveToPreviousSegment();
        }
    }
}
