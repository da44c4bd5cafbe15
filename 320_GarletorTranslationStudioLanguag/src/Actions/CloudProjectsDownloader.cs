/*
 * Downloads the cloud-based entries of a project-to-operation map concurrently, then updates the
 * project list and sends telemetry. Each project is registered in ProjectsCurrentlyDownloading
 * under its Guid string before its operation starts and removed when it ends.
 * HasDownloadableProjects reads that map to refuse overlapping downloads. When at least one
 * operation succeeds, a dispatcher callback refreshes the projects and publishes a selection event
 * for the earliest successful project in input order.
 */
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.Platform.Interfaces.Telemetry;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
    public class CloudProjectsDownloader : ICloudProjectsDownloader
    {
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly ITelemetryService _telemetryService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IProjectManagementService _projectManagementService;
        private readonly IApplicationDispatcher _applicationDispatcher;

        public CloudProjectsDownloader(IExceptionHandlingService exceptionHandlingService, ITelemetryService telemetryService, IEventAggregator eventAggregator, IProjectManagementService projectManagementService, IApplicationDispatcher applicationDispatcher) 
        {
            _projectManagementService = projectManagementService;
            _applicationDispatcher = applicationDispatcher;
            _telemetryService = telemetryService;
            _exceptionHandlingService = exceptionHandlingService;
            _eventAggregator = eventAggregator;
        }

        public void DownloadCloudProjects(Dictionary<IProject, IProjectOperation> projects)
        {
            // Non-cloud entries are dropped here, so their operations are never run.
            var cloudbasedProjects = projects.Where(project => project.Key.IsCloudBased);
            // The returned task is not awaited, so this method returns while the downloads are
            // still running.
            DownloadProjectsAsync(cloudbasedProjects);
        }

        private async Task DownloadProjectsAsync(IEnumerable<KeyValuePair<IProject, IProjectOperation>> projects)
        {
            // Materialised once so the task list and the result array share the same order, which
            // the index lookup below relies on.
            var projectsList = projects.ToList();

            // Create tasks for each project download
            var downloadTasks = new List<Task<bool>>();
            foreach (var proj in projectsList)
            {
                _projectManagementService.ProjectsCurrentlyDownloading.TryAdd(proj.Key.Guid.ToString(), proj.Key);
                downloadTasks.Add(ExecuteOperationAsync(proj.Value, proj.Key));
            }

            // Process all downloads in parallel
            var downloadResults = await Task.WhenAll(downloadTasks);

            // If any projects were downloaded successfully, refresh projects and select the first successful one
            if (downloadResults.Any(r => r))
            {
                _applicationDispatcher.BeginInvoke(() =>
                {
                    // Refresh projects once to update the UI with all downloaded projects
                    _projectManagementService.RefreshProjects();

                    // Find the first successfully downloaded project
                    var firstSuccessfulIndex = Array.IndexOf(downloadResults, true);
                    if (firstSuccessfulIndex >= 0)
                    {
                        // downloadResults[i] belongs to projectsList[i]; for results [false, true,
                        // true] the index is 1, so the second project is chosen.
                        var projectGuid = projectsList[firstSuccessfulIndex].Key.Guid;
                        // The project is looked up again by Guid in the refreshed list so the
                        // event carries the instance held by the management service; nothing is
                        // published if it is absent or Projects is null.
                        var firstSuccessfulProject = _projectManagementService.Projects?.FirstOrDefault(p => p.Guid == projectGuid);

                        if (firstSuccessfulProject != null)
                        {
                            _eventAggregator.Publish(new SelectProjectEvent(firstSuccessfulProject));
                        }
                    }
                });
            }

            // Send telemetry data for all downloaded projects
            SendDownloadProjectsTelemetryData(projectsList.Select(p => p.Key));
        }

        private async Task<bool> ExecuteOperationAsync(IProjectOperation operation, IProject project)
        {
            try
            {
                var result = await operation.ExecuteAsync(project, "ProjectOperation_SetCurrentProject");
                return result.IsSuccesful;
            }
            catch (Exception e)
            {
                // An exception is reported and turned into false, so one failing download does not
                // fault Task.WhenAll for the others.
                _exceptionHandlingService.HandleException(e);
                return false;
            }
            finally
            {
                // Runs on success, failure and exception alike, so a finished project never stays
                // marked as downloading.
                _projectManagementService.ProjectsCurrentlyDownloading.TryRemove(project.Guid.ToString(), out _);
            }
        }

        public bool HasDownloadableProjects(IProject[] projects, IProjectOperation operation)
        {
            // True only when at least one project permits the download operation and none of the
            // given projects is currently downloading; an empty array gives false.
            return projects.Any(project => operation.IsAllowed(project, "DownloadCloudProject"))
                   && !projects.Any(project => _projectManagementService.ProjectsCurrentlyDownloading.ContainsKey(project.Guid.ToString()));
        }

        private void SendDownloadProjectsTelemetryData(IEnumerable<IProject> projects)
        {
            var trackingEvent = new TrackingEvent("Download Cloud Projects Using Single Selection");

            // A single project sends only the event name; more than one switches the name and adds
            // a count of the cloud-based ones, e.g. three downloaded projects give a metric of 3.
            if (projects.Count() > 1)
            {
                trackingEvent.EventName = "Download Cloud Projects Using Multiple Selection";

                var cloudProjectsCount = projects.Count(project => project.IsCloudBased);
                trackingEvent.Metrics.Add("Cloud Projects Downloaded", cloudProjectsCount);
            }

            _telemetryService.TrackEvent(trackingEvent);
        }
    }
}
