/*
 * Runs a check-in of project files as a background job. The files and comment are passed to the
 * project's upload-and-checkin operation, and its progress events are forwarded to the job
 * context. The files that operation returns are kept in AffectedFiles, which is set only once
 * Execute succeeds.
 */
#region usings
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
#endregion

namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions
{
	internal class CheckInJob : AbstractJobRequest
	{
		private readonly IProjectFile[] _files;
		private readonly IProject _project;
		private readonly string _comment;
		private readonly IMessageService _messageService;

		public IProjectFile[] AffectedFiles { get; private set; }

		public CheckInJob(IProjectFile[] files, string comment, string message, IMessageService messageService):base(message,true)
		{
			_messageService = messageService;
			_files = files;
			// The project comes from the first file only, so an empty array throws
			// IndexOutOfRangeException at construction.
			_project = _files[0].Project;
			_comment = comment;
		}

		public override void Execute(IJobExecutionContext context)
		{
			try
			{
				var result = _project.ExecuteOperation("UploadAndCheckinFilesOperation", _files, _comment, new EventHandler<UploadAndCheckinEventArgs>((sender, e) =>
				{
					context.ReportProgress(e.PercentComplete, e.Message);
					// Cancellation is checked on each progress event and passed back through the
					// event args.
					if (context.CancelRequested)
					{
						e.Cancel = true;
					}
				}));
				// The `as` cast leaves AffectedFiles null when the result is not an IProjectFile
				// array.
				AffectedFiles = result.Result as IProjectFile[];
			}
			catch (SourceFileNotCheckedOutException)
			{
				// An error for a file that is not checked out is shown to the user and swallowed,
				// so AffectedFiles stays unset. Every other exception is handled and then
				// rethrown.
				_messageService.ShowError(StringResources.SourceFileNotCheckedOutMsg);
			}
			catch (Exception e)
			{
				GlobalServices.ExceptionHandlingService.HandleException(e);
				throw;
			}
		}
	}
}
