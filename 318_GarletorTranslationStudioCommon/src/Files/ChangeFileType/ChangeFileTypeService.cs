/*
 * Runs a file-role change as a foreground job behind a progress dialog and reports the outcome as
 * a boolean plus an optional message. Change schedules a ChangeFileTypeJobRequest and reads the
 * job status once ScheduleJob returns. The dialog is disposed when the method ends.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files.ChangeFileType
{
	public class ChangeFileTypeService : IChangeFileTypeService
	{
		private readonly IJobService _jobService;
		private readonly ILogger<ChangeFileTypeService> _logger;

		public ChangeFileTypeService(IJobService jobService, ILogger<ChangeFileTypeService> logger)
		{
			_jobService = jobService;
			_logger = logger;
		}

		public bool Change(List<IProjectFile> files, FileRole newRole, Action<string, MessageLevel> showMessage)
		{
			// Null or empty input returns false before any dialog or job is created.
			if (files == null || files.Count == 0)
			{
				return false;
			}

			using var jobDlg = new JobProgressDialog();

			var request = new ChangeFileTypeJobRequest(files, newRole) {IsBackground = false};
			jobDlg.AutoHide = JobProgressDialog.AutoHideMode.Always;
			jobDlg.Job = _jobService.ScheduleJob(request);

			if (jobDlg.Job.Status == Desktop.Platform.Services.JobStatus.Canceled)
			{
				return false;
			}

			// A failed job returns false below; any other status returns true, with no message
			// shown.
			if (jobDlg.Job.Status == Desktop.Platform.Services.JobStatus.Success)
			{
				// A successful job still counts as failure if some files got no file type while
				// becoming translatable: with 2 of 5 such files, the warning is formatted with 2
				// and 5 and false is returned.
				if (newRole == FileRole.Translatable && request.TranslatableFilesWithNoFileType.Count > 0)
				{
					showMessage?.Invoke(string.Format(
						StringResources.ChangeFileTypeDialog_NoFileTypeMessage,
						request.TranslatableFilesWithNoFileType.Count, files.Count), MessageLevel.Warning);
					return false;
				}

				showMessage?.Invoke(StringResources.ChangeFileTypeDialog_FileTypeChanged, MessageLevel.Information);
				_logger.LogInformation($"New file role {newRole}");
				return true;
			}

			return jobDlg.Job.Status != Desktop.Platform.Services.JobStatus.Failed;
		}
	}
}
