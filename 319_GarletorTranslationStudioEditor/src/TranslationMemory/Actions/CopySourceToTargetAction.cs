/*
 * Adds a command to the editor view's context menu that copies source to target through the active
 * view. The metadata names CopySourceToTargetAction as the type to run in the "EditorView" context
 * menu. This action depends on a selected-rows-or-active-segment condition rather than on the
 * active document alone, and mirrors that condition's Value into Enabled. Execute calls the view's
 * CopySourceToTarget directly instead of scheduling a job.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    internal class CopySourceToTargetActionInfo : IActionMetaData
    {
        public string Id => "CopySourceToTargetAction";

        public string Text => StringResources.CopySourceToTargetAction_Name;

        public string TooltipText => StringResources.CopySourceToTargetAction_Description;

        public System.Drawing.Icon Icon => ImageResources.CopySourceAction;

        public ActionSize Size => ActionSize.LargeWithText;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType =>
            PluginTargetCommandBarSiteType.ContextMenuOfView;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(CopySourceToTargetAction);

        public System.Collections.Generic.IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }

    [Shortcut(Keys.LButton | Keys.MButton | Keys.Back | Keys.Space | Keys.Control)]
    internal class CopySourceToTargetAction : AbstractAction
    {
        /// <summary>
        /// This condition provides both the enabled state and, through ActiveView, the view that
        /// Execute acts on.
        /// </summary>
        private readonly ISelectedRowsOrActiveSegmentCondition _condition;

        public CopySourceToTargetAction(ISelectedRowsOrActiveSegmentCondition condition)
        {
            _condition = condition;
        }

        protected override void OnInit()
        {
            base.OnInit();

            // Enabled follows the condition from here on; the line below seeds it with the current
            // value.
            _condition.ValueChanged += _condition_ValueChanged;
            Enabled = _condition.Value;
        }

        private void _condition_ValueChanged(ICondition condition)
        {
            Enabled = _condition.Value;
        }

        public override void Execute()
        {
            // The work happens in the view itself, and tag protection is left unchanged, unlike in
            // the whole-document copy.
            _condition.ActiveView.CopySourceToTarget();
        }
    }
}
