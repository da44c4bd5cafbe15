using System;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.Common.Server
{
	/// <summary>
	/// A job request for uploading project data to the server
	/// </summary>
	public class UploadProjectJobRequest : AbstractJobRequest, IProjectPublishOperationJobRequest
	{
		private readonly IProject _project;

		/// <summary>
		/// Instantiate an UploadProjectJobRequest instance.
		/// </summary>
		/// <param name="project">The <see cref="IProject"/> to upload.</param>
		public UploadProjectJobRequest(IProject project)
			: base(string.Format(StringResources.PublishProjectJobRequest_ScheduleProject, project.Name), true)
		{
			_project = project;
		}

		/// <summary>
		/// Executes the job for this request.
		/// </summary>
		/// <param name="context">An instance of <see cref="IJobExecutionContext"/> providing
		/// services for the job to report progress and logging info to the underlying platform.</param>
		/// <exception cref="PublishProjectOperationFailedException">Is thrown when a job specific error occurs.</exception>
		public override void Execute(IJobExecutionContext context)
		{
			try
			{
				//Not having server connection info is a special case, need to throw
				if (_project.PublishProjectOperation.ServerUri == null)
				{
					throw new ArgumentNullException("serverUri");
				}

				if (string.IsNullOrEmpty(_project.PublishProjectOperation.OrganizationPath))
				{
					throw new ArgumentNullException("organizationPath");
				}

				// Cancellation is checked inside the progress callback because Execute below
				// blocks until the upload ends.
				_project.PublishProjectOperation.Progress += (sender, e) =>
																 {
																	var currentOperationDescription =
																			!string.IsNullOrEmpty(_project.PublishProjectOperation.CurrentOperationDescription) ?
																			_project.PublishProjectOperation.CurrentOperationDescription :
																			"";
																	context.ReportProgress(
																		_project.PublishProjectOperation.PercentComplete,
																		currentOperationDescription);

																	// A cancel is not sent again while one is already
																	// under way or finished.
																	if (context.CancelRequested && e.Status != PublicationStatus.Canceling && e.Status != PublicationStatus.Canceled)
																		 _project.PublishProjectOperation.Cancel();
																 };

				_project.PublishProjectOperation.Execute();

				// Any status not listed here goes on to the cancel check below instead of
				// returning.
				switch (_project.PublishProjectOperation.Status)
				{
					case PublicationStatus.Failed:
						throw PublishProjectOperationFailedException.Create(
							_project.PublishProjectOperation, StringResources.PublishProject_Failed);

					case PublicationStatus.Uploaded:
						context.ReportProgress(100, StringResources.PublishProject_UploadComplete);
						break;

					//we've cancelled work in progress so roll back
					case PublicationStatus.Canceled:
						// Rolling back here stops the canceled upload from leaving partial data on
						// the server.
						_project.PublishProjectOperation.Rollback();
						return;
				}

				//cancel job as we've uploaded and can't do anymore
				if (context.CancelRequested)
				{
					_project.PublishProjectOperation.Cancel();
				}
			}
			catch (PublishProjectOperationFailedException)
			{
				throw;
			}
			catch (Exception)
			{
				// Unlike the publish job, any error here is turned into a failure, using the
				// operation's single error message when there is one.
				throw PublishProjectOperationFailedException.Create(_project.PublishProjectOperation,
					StringResources.PublishProject_Failed);
			}
		}

		public IPublishProjectOperation ProjectPublishOperation
		{
			get
			{
				return _project.PublishProjectOperation;
			}
		}
	}
}
