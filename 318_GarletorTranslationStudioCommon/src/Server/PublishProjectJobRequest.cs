using System;
using System.Threading;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.ProjectAutomation.FileBased.Events;

namespace Garletor.TranslationStudio.Common.Server
{
	/// <summary>
	/// A job request for initiating publish to synchronize project data with the server
	/// </summary>
	public class PublishProjectJobRequest : AbstractJobRequest, IProjectPublishOperationJobRequest2
	{
		private readonly IPublishProjectOperation _publishOperation;
		private readonly IProject _project;

		/// <summary>
		/// Instantiate a PublishProjectJobRequest instance.
		/// </summary>
		/// <param name="project">The <see cref="IProject"/> to sync.</param>
		public PublishProjectJobRequest(IProject project)
			: base(string.Format(StringResources.PublishProjectJobRequest_PublishProject, project.Name), true)
		{
			_publishOperation = project.PublishProjectOperation;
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
				if (_publishOperation.ServerUri == null)
				{
					throw new ArgumentNullException("serverUri");
				}

				if (string.IsNullOrEmpty(_publishOperation.OrganizationPath))
				{
					throw new ArgumentNullException("organizationPath");
				}

				//polling loop to check status of job. Starts with a 500ms wait then ramps up to max 32 seconds.
				int count = 1;
				int updateCheck = 500;
				while (true)
				{
					// The wait doubles only on every 60th pass and stops growing at 32000 ms, so
					// each interval is polled 59 times before it grows: 59 x 500 ms is about 30
					// seconds at the fastest rate.
					if (count % 60 == 0)
						//prevent overflow of the int type (should be no chance of this happening but best to have it in)
						if (updateCheck < 32000)
							updateCheck *= 2; // 500, 1000, 2000, 4000, 8000, 16000, 32000

					//only cancel the job if it's not already being canceled
					if (context.CancelRequested && _publishOperation.Status != PublicationStatus.Canceling && _publishOperation.Status != PublicationStatus.Canceled)
					{
						_publishOperation.Cancel();
					}
					else
					{
						_publishOperation.Refresh();

						// Kept in a field so the Status property reports the last description seen
						// by the polling loop.
						status = _publishOperation.CurrentOperationDescription;
						context.ReportProgress(_publishOperation.PercentComplete, status);

						switch (_publishOperation.Status)
						{
							// Any state still moving toward an outcome falls through to sleep and
							// poll again; Canceling and any unlisted status do the same.
							case PublicationStatus.Scheduled:
							case PublicationStatus.Uploading:
							case PublicationStatus.Uploaded:
							case PublicationStatus.InProgress:
								break;

							case PublicationStatus.Completed:
								var ev = new ProjectPublishedEvent(_project);
								var eventAggregator = GlobalServices.Context.GetService<IEventAggregator>();
								// Completion is announced to the rest of the application here, and
								// the loop ends without an exception.
								eventAggregator.Publish(ev);
								return;

							//the job was canceled so rollback our changes
							case PublicationStatus.Canceled:
							case PublicationStatus.RolledBack:
								_publishOperation.Rollback();
								return;

							//throw error
							case PublicationStatus.Failed:
								// Failures rethrow past the general handler below, so the job
								// system sees them as errors rather than as an unknown outcome.
								throw PublishProjectOperationFailedException.Create(_publishOperation,
									StringResources.PublishProject_Failed);
						}
					}

					Thread.Sleep(updateCheck);
					count++;
				}
			}
			catch (PublishProjectOperationFailedException)
			{
				throw;
			}
			catch (Exception)
			{
				// Any other error leaves the outcome unknown, so the user gets a warning on the UI
				// thread and the job ends without throwing.
				StudioPlatform.Studio.Invoke(new Action(() => GlobalServices.MessageService.ShowWarning(StringResources.PublishProject_StatusUndetermined)));
			}
		}

		public string Status
		{
			get => status;
		}

		/// <summary>
		/// Gets the underlying <see cref="IPublishProjectOperation"/>
		/// </summary>
		public IPublishProjectOperation ProjectPublishOperation
		{
			get
			{
				return _publishOperation;
			}
		}

		public IExecutionResult ExecutionResult
		{
			get
			{
				return _publishOperation.Result;
			}
		}

		private string status = "";

		public string StatusDescription
		{
			get
			{
				return ProjectServerUtil.GetPublicationStatusDescription(_publishOperation);
			}
		}
	}
	/// <summary>
	/// An exception which is thrown when publishing a project fails.
	/// </summary>
	class PublishProjectOperationFailedException : Exception
	{
		public PublishProjectOperationFailedException(string message) : base(message)
		{ }

		public static PublishProjectOperationFailedException Create(IPublishProjectOperation packageOperation, string genericErrorMessage)
		{
			// Only a single error gets its own text; zero or several errors fall back to the
			// generic message.
			if (packageOperation.Result.ErrorCount != 1)
			{
				return new PublishProjectOperationFailedException(genericErrorMessage);
			}

			// With an ErrorCount of exactly 1, the error message is expected to be among Messages;
			// if none has Error level, Find returns null and reading Message throws.
			return new PublishProjectOperationFailedException(Array.Find(packageOperation.Result.Messages,
				delegate (IExecutionMessage m) { return m.Level == MessageLevel.Error; } ).Message);
		}
	}
}
