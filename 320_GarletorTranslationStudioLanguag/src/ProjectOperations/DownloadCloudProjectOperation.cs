/*
 * Downloads a Language Cloud project through StudioBFF, turns it into a Studio project via the
 * integrator, and reports progress through the notifier inherited from ProjectOperationBase. It
 * answers both the download id and the set-current-project id. The async and sync entry points
 * share CreateProjectAsync. Both turn an offline exception into a no-connection notification and
 * any other exception into a parsed cloud error, returning an unsuccessful result instead of
 * throwing. A successful download also publishes a SubscribeCloudProjectEvent.
 */
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.LanguageCloud;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectOperations
{
	public class DownloadCloudProjectOperation : ProjectOperationBase, IProjectOperation
	{
		private const string DownloadOperationId = "DownloadCloudProject";
		private const string SetActiveProjectOperationId = "ProjectOperation_SetCurrentProject";
		private readonly IStudioBFFService _bffService;
		private readonly ILanguageCloudProjectIntegrator _languageCloudProjectIntegrator;
		private readonly ICloudExceptionParser _cloudExceptionParser;
		private readonly IEventAggregator _eventAggregator;


		public DownloadCloudProjectOperation(IProjectOperationSpecification specification,
			IEventAggregator aggregator,
			IStudioBFFService bffService,
			ILanguageCloudProjectIntegrator languageCloudProjectIntegrator,
			ICloudExceptionParser cloudExceptionParser, 
			IDownloadProjectNotifier downloadProjectNotifier) : base(specification, downloadProjectNotifier)
		{
			_bffService = bffService;
			_languageCloudProjectIntegrator = languageCloudProjectIntegrator;
			_cloudExceptionParser = cloudExceptionParser;
			_eventAggregator = aggregator;
		}

		/// <summary>
		/// Allows either id, compared case-insensitively, but only when the specification accepts
		/// the project.
		/// </summary>
		public bool IsAllowed(IProject project, string operationId)
		{
			return (DownloadOperationId.Equals(operationId, StringComparison.OrdinalIgnoreCase)
					||
					SetActiveProjectOperationId.Equals(operationId, StringComparison.OrdinalIgnoreCase))
					&& OperationSpecification.IsSatisfiedBy(project);
		}

		public async Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
		{
			// Starts as successful, and each catch block clears the flag.
			var operationResult = new SimpleBooleanProjectOperationResult(true);
			
			// The async path uses the project Guid as the notification id.
			_notifier.ShowDownloadStartNotification(project.Guid, project.Name, project.Guid);
			try
			{
				operationResult.Result = await CreateProjectAsync(project).ConfigureAwait(false);
			}
			catch (StudioOfflineException)
			{
				_notifier.ShowNoConnectionToDownloadProjectNotification(project.Guid, project.Name, project.Guid);
				operationResult.IsSuccesful = false;

				return operationResult;
			}
			catch (Exception ex)
			{
				// The parser may return null; then no notification is shown, but the result still
				// fails.
				var error = _cloudExceptionParser.GetError(ex);

				if (error != null)
				{
					var message = LanguageCloudExceptionMessageFormatter.GetMessage(error,
							StringResources.LCProject_CloudExceptionMessageContext,
							project.Name);
					_notifier.ShowCloudErrorNotification(project.Guid, project.Guid, message);
				}

				operationResult.IsSuccesful = false;
				return operationResult;
			}
			// A project downloaded without manual tasks gets the generating-tasks notification
			// instead of the completion notice.
			if (!(operationResult.Result as ProjectApi.IProject).ManualTasks.Any())
			{
				_notifier.ShowGeneratingProjectTasksNotification(project.Guid, project.Name, project.Guid);
			}
			else
			{
				_notifier.ShowDownloadCompleteNotification(project.Guid, project.Name, project.Guid);
			}

			return operationResult;
		}

		public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
		{
			// The synchronous path uses a fresh Guid as the id for its start, offline and
			// completion notifications, while the cloud-error notification uses the project Guid.
			var notificationGuid = Guid.NewGuid();
			var operationResult = new SimpleBooleanProjectOperationResult(true);
			_notifier.ShowDownloadStartNotification(notificationGuid, project.Name, project.Guid);
			try
			{
				// GetAwaiter().GetResult() rethrows the original exception rather than an
				// AggregateException, so the offline catch still matches.
				operationResult.Result = CreateProjectAsync(project).GetAwaiter().GetResult();
			}
			catch (StudioOfflineException)
			{
				_notifier.ShowNoConnectionToDownloadProjectNotification(notificationGuid, project.Name, project.Guid);
				operationResult.IsSuccesful = false;

				return operationResult;
			}
			catch (Exception ex)
			{
				var error = _cloudExceptionParser.GetError(ex);

				if (error != null)
				{
					var message = LanguageCloudExceptionMessageFormatter.GetMessage(error,
							StringResources.LCProject_CloudExceptionMessageContext,
							project.Name);
					_notifier.ShowCloudErrorNotification(project.Guid, project.Guid, message);
				}

				operationResult.IsSuccesful = false;
				return operationResult;
			}
			// Completion is reported here without the manual-task check made in the async path.
			_notifier.ShowDownloadCompleteNotification(notificationGuid, project.Name, project.Guid);
			return operationResult;
		}

		private async Task<ProjectApi.IProject> CreateProjectAsync(IProject project)
		{
			var cloudProject = await _bffService.DownloadProjectAsync(project.Guid.ToString(), true).ConfigureAwait(false);
			var studioProject = _languageCloudProjectIntegrator.CreateStudioProject(cloudProject);
			_notifier.ShowErrorTypeTasksNotifications(cloudProject);

			// Published only after integration succeeds; an earlier exception skips the
			// subscription.
			_eventAggregator.Publish(new SubscribeCloudProjectEvent(project.Guid));
			return studioProject;
		}

		/// <summary>
		/// Equality is by type alone, paired with the constant hash below.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is DownloadCloudProjectOperation;
		}

		public override int GetHashCode()
		{
			return 40884736;
		}
	}
}
