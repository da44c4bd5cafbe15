/*
 * Adds a command to the editor view's context menu that queues a job to copy source to target
 * across the whole active document. The metadata registers the command under its own Id in the
 * "EditorView" context menu and points at CopyAllSourceToTargetAction. The action copies the
 * active-document-view condition's Value into Enabled, both on init and whenever the condition
 * changes. Execute builds a CopyAllSourceToTargetJobRequest from the active document and passes it
 * to the job service, with tag protection switched off for that step.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Editor.TranslationEditor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    internal class CopyAllSourceToTargetActionInfo : IActionMetaData
    {
        public string Id => "CopyAllSourceToTargetAction";

        public string Text => StringResources.CopyAllSourceToTargetAction_Name;

        public string TooltipText => StringResources.CopyAllSourceToTargetAction_Description;

        public System.Drawing.Icon Icon => ImageResources.CopyAllSourceToTargetAction;

        public ActionSize Size => ActionSize.LargeWithText;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType =>
            PluginTargetCommandBarSiteType.ContextMenuOfView;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(CopyAllSourceToTargetAction);

        public System.Collections.Generic.IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }

    [Shortcut(Keys.LButton | Keys.MButton | Keys.Back | Keys.Space | Keys.Shift | Keys.Control)]
    internal class CopyAllSourceToTargetAction : AbstractAction
    {
        /// <summary>
        /// This condition supplies the enabled state as well as the view and document that Execute
        /// uses.
        /// </summary>
        private readonly IActiveDocumentViewCondition _condition;
        private readonly IJobService _jobService;

        public CopyAllSourceToTargetAction(IActiveDocumentViewCondition condition, IJobService jobService)
        {
            _condition = condition;
            _jobService = jobService;
        }

        protected override void OnInit()
        {
            base.OnInit();

            // The handler is subscribed before Enabled is seeded, so a change after this point is
            // not missed.
            _condition.ValueChanged += _condition_ValueChanged;
            Enabled = _condition.Value;
        }

        private void _condition_ValueChanged(ICondition condition)
        {
            Enabled = _condition.Value;
        }

        public override void Execute()
        {
            // The flag is captured, then forced off while the request is created and scheduled. It
            // is set back to true only if it was true before, so a view that started unprotected
            // stays unprotected.
            var enableTagProtection = _condition.ActiveView.EnableTagProtection;
            _condition.ActiveView.EnableTagProtection = false;
            _jobService.ScheduleJob(new CopyAllSourceToTargetJobRequest(_condition.ActiveDocument));
            if (enableTagProtection)
            {
                _condition.ActiveView.EnableTagProtection = true;
            }
        }
    }
}
