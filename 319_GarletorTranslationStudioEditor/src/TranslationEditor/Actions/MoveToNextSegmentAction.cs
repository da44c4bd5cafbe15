/*
 * Command that moves the active editor view to the next segment, enabled only while an active
 * segment exists and a following segment container node can be found.
 */
using System;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Common.Editing;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    [Shortcut(Keys.Control | Keys.Space | Keys.Back)]
    internal class MoveToNextSegmentAction : AbstractAction
    {
        private readonly IActiveSegmentCondition _condition;

        public MoveToNextSegmentAction(IActiveSegmentCondition condition)
        {
            _condition = condition;
        }

        protected override void OnInit()
        {
            base.OnInit();

            _condition.ActiveSegmentChanged += OnActiveSegmentChanged;
            // At initialization only the condition's value sets the enabled state; the search for
            // a next node runs only once ActiveSegmentChanged fires.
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

            // A null node means the active target segment has no following segment container, so
            // the action is disabled.
            var node = FilterFrameworkUtilities.FindNextSegmentContainerNode(_condition.ActiveView.ActiveTargetSegment);
            return node != null;
        }

        public override void Execute()
        {
            _condition.ActiveView.MoveToNextSegment(SegmentNavigationFilter.NextSegment);
        }
    }
}
