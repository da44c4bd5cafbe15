/*
 * Windows Forms dialog that shows a file read-only in a side-by-side editor. The constructor
 * builds the editor from the user's display and font settings; callers set FileTypeManager and
 * PreviewFilePath and then call RefreshPreview. That method converts the file in a background job
 * behind a modal progress dialog and, on success, loads the result and updates the title. Closing
 * the form clears the preview window reference held by FilePreviewSupport.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Core.Globalization;
using Garletor.Core.LanguageProcessing.Segmentation;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Filters;
using Garletor.FileTypeSupport.Framework.Core.Filters.Bilingual;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Utilities.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.Platform.UI;
using Garletor.ProjectApi;
using Garletor.ProjectApi.AutomaticTasks;
using Garletor.TranslationStudio;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Settings;
using Garletor.DesktopEditor.EditorApi;


namespace Garletor.TranslationStudio.Common.Files.Preview
{
	public partial class FilePreviewDialog : Form
    {
        /// <summary>
        /// Captured from Text on the first RefreshPreview call, before Text is overwritten, so each
        /// later refresh formats from the original pattern rather than from an already formatted
        /// title.
        /// </summary>
        private string _titleTemplate;
        private readonly SideBySideEditor _editorControl;
        private readonly IMessageService _messageService;
        private readonly IJobService _jobService;

		#region Constructor

		public FilePreviewDialog(IMessageService messageService, IJobService jobService, IUserSettingsService userSettingsService)
		{
			InitializeComponent();
            Icon = StudioIconSelector.GetApplicationIcon();

			ISettingsBundle settings = userSettingsService.UserSettings;
			// The editor takes its edit-control display settings, font size settings and
			// per-language fonts from the user settings bundle.
			_editorControl = new SideBySideEditor(UserSettingsHelper.GetDisplaySettings(settings).EditorEditControlDisplaySettings,
				UserSettingsHelper.GetDisplaySettings(settings).GetFontSizeSettings(EditControlType.Source),
				UserSettingsHelper.GetDisplaySettings(settings).GetFontSizeSettings(EditControlType.Source),
				settings.GetSettingsGroup<LanguageFontSettings>("LanguageFontSettings")
					.LanguageFonts);
			_editorControl.Dock = DockStyle.Fill;
            _editorControl.AutomationId = "FilePreviewControl";
            Controls.Add(_editorControl);
		    _messageService = messageService;
		    _jobService = jobService;
		}

		#endregion

		#region Public Properties

		public IFileTypeManager FileTypeManager { get; set; }
		public string PreviewFilePath { get; set; }

	    public ISupportFilePreview FilePreviewSupport { get; set; }

	    #endregion

	    #region Public Methods

		public bool RefreshPreview(Language sourceLanguage)
        {
            // With the designer's Text of "Preview ({0}) -{1}", the template keeps both
            // placeholders; once a title has been formatted it has none left, so it must not be
            // captured again.
            if (String.IsNullOrEmpty(_titleTemplate))
			{
				_titleTemplate = Text;
			}

            // Without a path or a file type manager nothing is scheduled, and the title and editor
            // stay unchanged.
            if (String.IsNullOrEmpty(PreviewFilePath) || FileTypeManager == null)
			{
				return false;
			}

		    // The using block disposes the progress dialog when the method returns, on success or
		    // failure.
		    using (var progressDialog = new JobProgressDialog())
		    {
                var job = new FilePreviewJobRequest(FileTypeManager, PreviewFilePath, sourceLanguage, _messageService, new BilingualDocumentFactory(), StudioPluginManager.Resolve<ILogger<FilePreviewJobRequest>>())
		                      {

		                          IsBackground = true
		                      };
		        progressDialog.AutoHide = JobProgressDialog.AutoHideMode.FormClosedWhenAppIdleFor500ms;
		        
                // ShowDialog blocks until the progress dialog closes, so the status checked below
                // belongs to the finished job.
                var printingJob = _jobService.ScheduleJob(job);
		        progressDialog.Job = printingJob;

		        progressDialog.ShowDialog(Form.ActiveForm);

		        // The job cancels itself on any conversion error or user cancel, so any status
		        // other than Completed leaves the previous preview in place and returns false.
		        if (printingJob.Status == JobStatus.Completed)
		        {
		            Text = string.Format(_titleTemplate, job.FileTypeName, PreviewFilePath);
		            _editorControl.SetDocument(job.BilingualDocument, true);
		            // Both panes are set read-only so the loaded content cannot be edited in
		            // either of them.
		            _editorControl.Source.IsReadOnly = true;
		            _editorControl.Target.IsReadOnly = true;

		            return true;
		        }

		        return false;
		    }
		}

		#endregion

		#region Protected Methods

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);

            // Drops the reference FilePreviewSupport holds to a preview window once this form
            // closes; nothing happens when either is already null.
            if (FilePreviewSupport != null && FilePreviewSupport.PreviewWindow != null)
            {
                FilePreviewSupport.PreviewWindow = null;
            }
		}

		#endregion
	}
}
