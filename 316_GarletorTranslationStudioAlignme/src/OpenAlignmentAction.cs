/*
 * Lets the user pick one or more alignment files in an open-file dialog that starts in the
 * remembered source folder. For each file, a session already open for that path is activated.
 * Otherwise an open-alignment job is scheduled with the editor service, the translation provider
 * service, a typed logger and the exception handling service. After each scheduled file, the
 * remembered folder is set to that file's directory.
 */
using System.IO;
using System.Linq;
using Microsoft.Extensions.Logging;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.AlignmentEditor.Jobs;

namespace Garletor.TranslationStudio.AlignmentEditor
{
    /// <summary>
    /// Bound to Ctrl+Shift+A and gated by the "AllowAlignment" licensed feature.
    /// </summary>
    [Shortcut(Keys.A | Keys.Shift | Keys.Control)]
	[LicensedFeature("AllowAlignment")]
	internal class OpenAlignmentAction : AbstractAction
    {
        private readonly ILoggerFactory _loggerFactory;
        private readonly IStudioWindow _studioWindow;
        private readonly IJobService _jobService;
        private readonly IAlignmentEditorService _alignmentEditorService;
        private readonly ITranslationProviderService _translationProviderService;
        private readonly IExceptionHandlingService _exceptionHandlingService;

        public OpenAlignmentAction(ILoggerFactory loggerFactory,
                                   IStudioWindow studioWindow,
                                   IJobService jobService,
                                   IAlignmentEditorService alignmentEditorService,
                                   ITranslationProviderService translationProviderService,
                                   IExceptionHandlingService exceptionHandlingService)
        {
            _loggerFactory = loggerFactory;
            _studioWindow = studioWindow;
            _jobService = jobService;
            _alignmentEditorService = alignmentEditorService;
            _translationProviderService = translationProviderService;
            _exceptionHandlingService = exceptionHandlingService;
        }

        public override void Execute()
        {
            // The dialog is disposed when the using block ends.
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = StringResources.AlignmentReportFiles_Filter;
                dialog.DefaultExt = StringResources.AlignmentReportFiles_DefaultExtension;
                dialog.InitialDirectory = _alignmentEditorService.OpenSettings.GarletorAlignSourceFolder;
                dialog.Multiselect = true;

                // Shown over the studio's default owner window; if the dialog is not confirmed,
                // nothing happens.
                if (dialog.ShowDialog(_studioWindow.DefaultOwnerWindow) == DialogResult.OK)
                {
                    foreach (var file in dialog.FileNames)
                    {
                        // Paths are compared ordinal and case-insensitive, so "C:\A.sdlalign" and
                        // "c:\a.SDLALIGN" match. If more than one session matches, SingleOrDefault
                        // throws.
                        var session = _alignmentEditorService.AlignmentSessions.SingleOrDefault(
                            s => s.GarletorAlignFilePath.Equals(file, System.StringComparison.OrdinalIgnoreCase));

                        if (session != null)
                        {
                            // The continue skips scheduling for this file and also skips the
                            // folder update below.
                            _alignmentEditorService.ActivateAlignmentSession(session);
                            continue;
                        }

                        // A logger typed for OpenAlignmentJobRequest is created for each request.
                        var jobRequest = new OpenAlignmentJobRequest(file,
                                                                                _alignmentEditorService,
                                                                                _translationProviderService,
                                                                                _loggerFactory.CreateLogger<OpenAlignmentJobRequest>(),
                                                                                _exceptionHandlingService);
                        _jobService.ScheduleJob(jobRequest);
                        // This runs after each scheduled file, so with several files the last
                        // scheduled file's directory is the one kept.
                        _alignmentEditorService.OpenSettings.GarletorAlignSourceFolder = Path.GetDirectoryName(file);
					}
                }
            }
        }
    }
}
