/*
 * Runs the batch edit wizard for the active termbase (Ctrl+B) while keeping the user's open term
 * windows. It records the active term, copies the open terms and closes every term window. It then
 * runs the wizard modally, refreshes the editor view and reopens the saved terms. Terms from the
 * active termbase are rebuilt from fresh entries so they show the edited data. Telemetry is
 * recorded only when the wizard ends with OK.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using MultiTerm.Core.Telemetry;
using Garletor.MultiTerm.Client.TermAccess.DataContainers;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Desktop.Platform.WinForms;
using Garletor.MultiTerm.Studio.Common.Conditions;
using static Garletor.MultiTerm.Studio.Common.MultiTermServices;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks;
using Convert = System.Convert;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Batch
{
    [StaticAction(
        Id = @"MultiTerm.Studio.BatchEditAction",
        Name = @"Menu_Batch_Edit_Name",
        Description = @"Menu_Batch_Edit_Description",
        Icon = "Batch_Edit_Icon",
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window,
        TargetCommandBarSiteId = @"MultiTerm.Studio.EditorView",
        Size = ActionSize.Large
        )]
    [Condition(typeof(BatchEditCondition), ConditionResult.Disable)]
    [Shortcut(Keys.B | Keys.Control)]
    class BatchEditAction : AbstractStaticAction
    {
        public override void Execute()
        {
            if (!TermbaseUtilities.CheckTermbaseConnection(Studio.Common.MultiTermServices.TermbaseService.ActiveTermbase, true))
            {
                return;
            }

            // Both the active term and the open-term list are captured before the windows close,
            // because the reopening step after the wizard needs them.
            ITermHit activeTerm = Studio.Common.MultiTermServices.TermService.ActiveTerm;
            IList<ITermHit> openTerms = OpenTerms();
            Studio.Common.MultiTermServices.TermService.RequestCloseAllTermWindows();

            var termbaseService = Window.ServiceContext.GetService<Studio.Common.Interfaces.ITermbaseService>();
            IWin32Window owner = termbaseService.Context.Window.NativeWindow;

            var wizardData = new Tasks.BatchEditWizard.BatchEditWizardData(termbaseService.ActiveTermbase);

            var dialog = new WizardWinForm<Tasks.BatchEditWizard.BatchEditWizardData>();
            var wizard = new Tasks.BatchEditWizard.Wizard(wizardData, dialog);

            var wizardResult = wizard.ShowDialog(owner);

            ServiceContext.Window.RaiseExplicitRefresh();

            // Reopening runs whatever the wizard result, so the windows closed above come back
            // even after a cancel.
            RefreshOpenTermsWindows(termbaseService.ActiveTermbase, openTerms, activeTerm);

            if (wizardResult == Garletor.MultiTerm.Desktop.Platform.Wizard.WizardDialogResult.OK)
            {
                TelemetryHelper.TrackSimpleEvent("Batch Edit");
            }
        }

        /// <summary>
        /// Copies the service's open terms into a new list and drops null slots, so the returned
        /// list is separate from the service's collection.
        /// </summary>
        private IList<ITermHit> OpenTerms()
        {
            IList<ITermHit> openTerms = new List<ITermHit>();

            foreach (ITermHit openTerm in Studio.Common.MultiTermServices.TermService.OpenTerms)
            {
                if (openTerm != null)
                    openTerms.Add(openTerm);
            }

            return openTerms;
        }

        private void RefreshOpenTermsWindows(TermbaseStatus termbaseStatus, IList<ITermHit> openTerms, ITermHit activeTerm)
        {
            // The active term is moved to the end so it is reopened last; for example open terms
            // A, B, C with B active become A, C, B. If the active term was not in the list, Remove
            // does nothing and it is still appended.
            if (activeTerm != null)
            {
                openTerms.Remove(activeTerm);
                openTerms.Insert(openTerms.Count, activeTerm);
            }

            IList<ITermHit> newTerms = new List<ITermHit>();

            // The match key is the termbase's file path when it is local and its status Id when it
            // is on a server; a term whose Termbase equals this key belongs to the edited
            // termbase.
            string path = termbaseStatus.Information.Path;
            if (!termbaseStatus.Information.Local)
            {
                path = termbaseStatus.Id;
            }

            foreach (ITermHit term in openTerms)
            {
                if (term.Termbase == path)
                {
                    // Terms from the edited termbase are rebuilt from the entry fetched again by
                    // number, so their Id must convert to an integer; terms from other termbases
                    // are reopened unchanged.
                    var newTerm = TermHit
                                    .FromEntry(
                                        termbaseStatus.Id, termbaseStatus.Source.Label,
                                        termbaseStatus.Termbase.Entries.Item(Convert.ToInt32(term.Id)));

                    newTerms.Add(newTerm);
                }
                else
                {
                    newTerms.Add(term);
                }
            }

            foreach (ITermHit term in newTerms)
            {
                Studio.Common.MultiTermServices.TermService.RequestOpenTermWindow(term, true);
            }
        }
    }
}
