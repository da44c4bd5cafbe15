/*
 * Provides a check-box command that turns automatic scrolling of the source side on or off for the
 * active document view. Enabled follows the active-document-view condition, which OnInit assigns
 * as EnabledCondition. Execute pushes Checked into the view's AutoScrollSource. When the active
 * view changes, the checkbox is pulled back from that view's AutoScrollSource instead.
 */
using System;
using System.Collections.Generic;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    internal class AutoScrollSourceActionInfo : IActionMetaData
    {
        public string Id => "AutoScrollSourceAction";
        public string Text => StringResources.AutoScrollSourceAction_Name;
        public string TooltipText => StringResources.AutoScrollSourceAction_Description;
        public System.Drawing.Icon Icon => ImageResources.navigate_down;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Menu;
        public string TargetCommandBarSiteId => "EditorView";
        public string Category => StringResources.Category_Editor;

        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(AutoScrollSourceAction);
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
        public ActionSize Size => ActionSize.Normal;
    }

    internal class AutoScrollSourceAction : AbstractAction
    {
        private readonly IActiveDocumentViewCondition _condition;

        public AutoScrollSourceAction(IActiveDocumentViewCondition condition)
        {
            Style = ActionStyle.CheckBox;
            // Starts checked before any view is known; the first view change corrects it if the
            // view's value differs.
            Checked = true;

            _condition = condition;
        }
        
        protected override void OnInit()
        {
            base.OnInit();

            // Subscribes before EnabledCondition is assigned; both rely on the same condition
            // object.
            _condition.ActiveDocumentViewChanged += _condition_ActiveDocumentViewChanged;
            EnabledCondition = _condition;
        }
        
        public override void Execute()
        {
            // for keyboard shortcut - undo | redo actions
            if (!Enabled)
            {
                return;
            }

            // Writes the checkbox state into the view, which OnInit's handler later reads back on
            // a view change.
            _condition.ActiveView.AutoScrollSource = Checked;
        }
        
        private void _condition_ActiveDocumentViewChanged(object sender, EventArgs e)
        {
            // Without an active view there is nothing to read, so the checkbox keeps its last
            // state.
            if (_condition.ActiveView == null)
            {
                return;
            }

            // Syncs only on a difference, e.g. Checked true and the new view's AutoScrollSource
            // false gives Checked false.
            if (Checked != _condition.ActiveView.AutoScrollSource)
            {
                // using EnableCondition here is risky as selection changes or complete/incomplete targets
                // all trigger this event even without active view changed, so Checked state will be lost.
                Enabled = true;
                // Enabled is set true before this assignment and restored from
                // EnabledCondition.Value after it, so the change to Checked is made while the
                // action is enabled.
                Checked = _condition.ActiveView.AutoScrollSource;
                Enabled = EnabledCondition.Value;
            }
        }
    }
}
