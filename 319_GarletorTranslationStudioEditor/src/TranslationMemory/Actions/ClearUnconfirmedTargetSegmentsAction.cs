/*
 * Adds a command to the editor view's context menu that queues a job to clear the unconfirmed
 * target segments of the active document. The metadata class gives the command a fixed Id and
 * places it in the context menu of the "EditorView" site. It also names
 * ClearUnconfirmedTargetSegmentsAction as the type that runs. The action keeps its Enabled flag
 * equal to the active-document-view condition, which it subscribes to in OnInit. On Execute it
 * turns tag protection off while it builds and schedules the job request.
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
    internal class
        ClearUnconfirmedTargetSegmentsActionInfo : IActionMetaData
    {
        public string Id => "ClearUnconfirmedTargetSegmentsAction";

        public string Text => StringResources.ClearUnconfirmedTargetSegmentsAction_Name;

        public string TooltipText => StringResources.ClearUnconfirmedTargetSegmentsAction_Description;

        public System.Drawing.Icon Icon => ImageResources.ClearUnconfirmedTargetSegmentsAction;

        public ActionSize Size => ActionSize.LargeWithText;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType =>
            PluginTargetCommandBarSiteType.ContextMenuOfView;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(ClearUnconfirmedTargetSegmentsAction);

        public System.Collections.Generic.IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }

    [Shortcut(Keys.RButton | Keys.MButton | Keys.Back | Keys.Space | Keys.Shift | Keys.Alt)]
    internal class ClearUnconfirmedTargetSegmentsAction : AbstractAction
    {
        /// <summary>
        /// This condition drives the enabled state and also supplies the ActiveView and
        /// ActiveDocument that Execute reads, so Execute assumes the condition currently holds a
        /// view.
        /// </summary>
        private readonly IActiveDocumentViewCondition _condition;
        private readonly IJobService _jobService;

        public ClearUnconfirmedTargetSegmentsAction(IActiveDocumentViewCondition condition, IJobService jobService)
        {
            _condition = condition;
            _jobService = jobService;
        }

        protected override void OnInit()
        {
            base.OnInit();

            // The handler is subscribed before the current value is read, so any later change also
            // updates Enabled. The next line sets the starting value.
            _condition.ValueChanged += _condition_ValueChanged;
            Enabled = _condition.Value;
        }

        private void _condition_ValueChanged(ICondition condition)
        {
            Enabled = _condition.Value;
        }

        public override void Execute()
        {
            // The view's flag is saved so it can be restored afterwards. If it was false, it stays
            // false. If it was true, it is set back to true as soon as ScheduleJob returns.
            var enableTagProtection = _condition.ActiveView.EnableTagProtection;
            _condition.ActiveView.EnableTagProtection = false;
            _jobService.ScheduleJob(new ClearUnconfirmedTargetSegmentsJobRequest(_condition.ActiveDocument));
            if (enableTagProtection)
            {
                _condition.ActiveView.EnableTagProtection = true;
            }
        }
    }
}
