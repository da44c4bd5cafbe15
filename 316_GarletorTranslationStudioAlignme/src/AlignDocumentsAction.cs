/*
 * Runs a two-page wizard that collects the documents to align, a translation memory and a language
 * direction. Only when the user closes the wizard with OK does it build an alignment session from
 * the wizard data and schedule an align-documents job through the job service, which does the
 * actual work. The alignment editor service supplies the wizard's starting settings and is also
 * handed to the job request. Any other wizard result leaves nothing scheduled.
 */
using System;
using Microsoft.Extensions.Logging;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Platform.UI;
using Garletor.TranslationStudio.AlignmentEditor.Jobs;
using Garletor.TranslationStudio.AlignmentEditor.Wizards.AlignDocumentsWizard;

namespace Garletor.TranslationStudio.AlignmentEditor
{
    /// <summary>
    /// Bound to Ctrl+Shift+M and gated by the "AllowAlignment" licensed feature.
    /// </summary>
    [Shortcut(Keys.M | Keys.Shift | Keys.Control)]
    [LicensedFeature("AllowAlignment")]
    internal class AlignDocumentsAction : AbstractAction
    {
        private readonly IStudioWindow _studioWindow;
        private readonly IJobService _jobService;
        private readonly IAlignmentEditorService _alignmentEditorService;

        public AlignDocumentsAction(IStudioWindow studioWindow,
                                    IJobService jobService,
                                    IAlignmentEditorService alignmentEditorService)
        {
            _studioWindow = studioWindow;
            _jobService = jobService;
            _alignmentEditorService = alignmentEditorService;
        }

        /// <summary>
        /// Pages must be added to the builder before BuildWizard is called. The wizard is disposed
        /// when the using block ends, so wizard.Data is read only inside that block.
        /// </summary>
        public override void Execute()
        {
            // The window opens at 980 by 600 and cannot be resized below 650 by 550.
            var wizardWindow = new WizardSettings
            {
                Width = 980,
                Height = 600,
                MinWidth = 650,
                MinHeight = 550
            };

            var builder = new WizardBuilder<AlignmentDocumentsWizardData>();

            // Pages show in the order they are added: the document and translation memory page
            // first, then the language direction page. Each reference carries an id, a localized
            // name and description, an icon and a final string identifier.
            builder.BuildWizardScreen(wizardWindow)
                   .AddPage(new WizardPageReference<AlignmentDocumentsWizardData, AlignDocumentsWizardPage>(
                               "AlignmentEditorView_AlignDocumentsWizard_AddCreateTMPage",
                               StringResources.AlignDocumentsWizardPage_Name,
                               StringResources.AlignDocumentsWizardPage_Description,
                               ImageResources.AlignmentIcon,
                               "Selecting_TM_and_Documents_to_Align"))
                   .AddPage(new WizardPageReference<AlignmentDocumentsWizardData, LanguageDirectionWizardPage>(
                               "AlignmentEditorView_AlignDocumentsWizard_LanguageDirectionPage",
                               StringResources.AlignmentDocumentsWizard_LanguageDirectionPage_Name,
                               StringResources.AlignmentDocumentsWizard_LanguageDirectionPage_Description,
                               ImageResources.AlignmentIcon,
                               "OpenServerBasedTmWizard_SelectTmLanguageDirectionPage"));

            // The wizard data starts from the service's OpenSettings, so the wizard begins with
            // the editor's current open settings.
            var wizardData = new AlignmentDocumentsWizardData(_alignmentEditorService.OpenSettings);
            using (var wizard = builder.BuildWizard("AlignmentEditorView_AlignDocumentsWizard",
                                                    StringResources.AlignmentDocumentsWizard_Title, wizardData, null))
            {
                // The wizard is shown modally over the studio's native window.
                var dialogResult = wizard.ShowDialog(_studioWindow.NativeWindow);
                if (dialogResult.Equals(WizardDialogResult.Ok))
                {
                    // Both file paths, the chosen translation memory and the language direction
                    // taken from TmLanguageDirection go into the session. TmLanguageDirection must
                    // be set by this point, or reading its LanguageDirection throws.
                    var alignmentSession = new AlignmentSession(wizard.Data.SourceFilePath,
                                                                wizard.Data.TargetFilePath,
                                                                wizard.Data.TranslationMemory,
                                                                wizard.Data.TmLanguageDirection.LanguageDirection);
                    var jobRequest = new AlignDocumentsJobRequest(wizard.Data.SourceFilePath,
                                                                  wizard.Data.TargetFilePath,
                                                                  alignmentSession,
                                                                  _alignmentEditorService);
                    // Execute returns once the job is queued; the alignment itself runs as a
                    // scheduled job.
                    _jobService.ScheduleJob(jobRequest);
                }
            }
        }
    }
}
