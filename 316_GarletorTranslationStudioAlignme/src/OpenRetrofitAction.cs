/*
 * Lets the user pick one or more retrofit files in an open-file dialog that starts in the
 * remembered source folder. It schedules a retrofit job for each selected file. Unlike opening an
 * alignment, a session already open for the same path is closed first rather than reused. The
 * remembered folder is updated after each file.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.AlignmentEditor.Jobs;

namespace Garletor.TranslationStudio.AlignmentEditor
{
	/// <summary>
	/// Gated by the "AllowAlignment" licensed feature and bound to Shift+Alt+R.
	/// </summary>
	[LicensedFeature("AllowAlignment")]
	[Shortcut(Keys.R | Keys.Shift | Keys.Alt)]
	internal class OpenRetrofitAction : AbstractAction
    {
        private readonly IStudioWindow _studioWindow;
        private readonly IJobService _jobService;
        private readonly IAlignmentEditorService _alignmentEditorService;
		
		public OpenRetrofitAction(IStudioWindow studioWindow, 
                                  IJobService jobService,
                                  IAlignmentEditorService alignmentEditorService)
        {
            _studioWindow = studioWindow;
            _jobService = jobService;
            _alignmentEditorService = alignmentEditorService;
        }

        public override void Execute()
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = StringResources.RetrofitReportFiles_Filter;
                dialog.DefaultExt = StringResources.RetrofitReportFiles_DefaultExtension;
                dialog.InitialDirectory = _alignmentEditorService.OpenSettings.GarletorAlignSourceFolder;
                dialog.Multiselect = true;

                if (dialog.ShowDialog(_studioWindow.DefaultOwnerWindow) == DialogResult.OK)
                {
                    foreach (var file in dialog.FileNames)
                    {
                        // Paths are compared ordinal and case-insensitive. If more than one
                        // session matches, SingleOrDefault throws.
                        var session = _alignmentEditorService.AlignmentSessions.SingleOrDefault(
                            s => s.GarletorAlignFilePath.Equals(file, System.StringComparison.OrdinalIgnoreCase));

						if (session != null)
						{
							// There is no continue after closing, so every selected file goes on
							// to be scheduled, whether or not it was open.
							_alignmentEditorService.CloseAlignmentSession(session);
						}

                        var jobRequest = new OpenRetrofitJobRequest(file, _alignmentEditorService);
                        _jobService.ScheduleJob(jobRequest);
                        // The last scheduled file's directory becomes the starting folder for the
                        // next open dialog.
                        _alignmentEditorService.OpenSettings.GarletorAlignSourceFolder = Path.GetDirectoryName(file);
                    }
                }
            }
        }
    }
}
