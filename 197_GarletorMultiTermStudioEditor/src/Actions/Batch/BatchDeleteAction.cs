/*
 * Runs the batch delete wizard for the active termbase from the editor view's command bar or
 * Ctrl+J, after first confirming the termbase connection. The wizard runs modally over the main
 * window, and the editor view is refreshed once it closes. A telemetry event is recorded only when
 * the wizard finishes with OK.
 */
using System.Windows.Forms;
using MultiTerm.Core.Telemetry;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Desktop.Platform.WinForms;
using Garletor.MultiTerm.Studio.Common.Conditions;
using static Garletor.MultiTerm.Studio.Common.MultiTermServices;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchDeleteWizard;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Batch
{
    [StaticAction(
        Id = @"MultiTerm.Studio.BatchDeleteAction", 
        Name = @"Menu_Batch_Delete_Name",
        Description = @"Menu_Batch_Delete_Description",
        Icon = "Batch_Delete_Icon",
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window,
        TargetCommandBarSiteId = @"MultiTerm.Studio.EditorView",
        Size = ActionSize.Large
        )]
    [Condition(typeof(BatchDeleteCondition), ConditionResult.Disable)]
    [Shortcut(Keys.J | Keys.Control)]
    class BatchDeleteAction : AbstractStaticAction
    {
        public override void Execute()
        {
            // A failed connection check ends the command here, before any wizard data is built or
            // a dialog is shown.
            if (!TermbaseUtilities.CheckTermbaseConnection(Studio.Common.MultiTermServices.TermbaseService.ActiveTermbase, true))
            {
                return;
            }

            var termbaseService = Window.ServiceContext.GetService<Studio.Common.Interfaces.ITermbaseService>();
            IWin32Window owner = termbaseService.Context.Window.NativeWindow;

            var wizardData = new BatchDeleteWizardData(termbaseService.ActiveTermbase);

            var dialog = new WizardWinForm<BatchDeleteWizardData>();
            // The wizard drives the WinForms dialog and works on wizardData, which starts from the
            // active termbase taken from the window's service.
            var wizard = new Wizard(wizardData, dialog);

            var wizardResult = wizard.ShowDialog(owner);

            // The refresh is requested before the result is checked, so the view is updated even
            // when the wizard is cancelled.
            ServiceContext.Window.RaiseExplicitRefresh();

            if (wizardResult == Garletor.MultiTerm.Desktop.Platform.Wizard.WizardDialogResult.OK)
            {
                TelemetryHelper.TrackSimpleEvent("Batch Delete");
            }
        }
    }
}
