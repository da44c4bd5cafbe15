/*
 * Counts, per project Guid, how many holders reference each project, so that ReleaseCachedData
 * discards cached data only for projects with no references. Every method locks the same object,
 * so counts stay consistent across threads. A decrease without an entry logs a telemetry event
 * instead of changing counts.
 */
using System;
using Garletor.TranslationStudio.Api.ProjectManagement;
using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Telemetry;

namespace Garletor.TranslationStudio.ProjectManagement
{
    internal class ProjectsCache : IProjectsCache
    {
        private readonly ProjectManagementService _service;
        /// <summary>
        /// An entry is removed when its count reaches zero, so a missing key means zero references.
        /// </summary>
        private readonly Dictionary<Guid, int> _projectRefCounts = new Dictionary<Guid, int>();
        private readonly object _projectRefCountsLockObject = new object();

        public ProjectsCache(ProjectManagementService service)
        {
            _service = service;
        }

        public void IncreaseRefCount(Garletor.ProjectApi.IProject project)
        {
            lock (_projectRefCountsLockObject)
            {
                int refCount;
                // TryGetValue leaves refCount at 0 when the key is absent, so the first call
                // stores 1 and the next stores 2.
                if (_projectRefCounts.TryGetValue(project.Guid, out refCount))
                {
                    _projectRefCounts.Remove(project.Guid);
                }
                _projectRefCounts[project.Guid] = ++refCount;
            }
        }

        public void DecreaseRefCount(Garletor.ProjectApi.IProject project)
        {
            lock (_projectRefCountsLockObject)
            {
                int refCount;
                if (_projectRefCounts.TryGetValue(project.Guid, out refCount))
                {
                    _projectRefCounts.Remove(project.Guid);
                    --refCount;
                    // The entry has already been removed, so returning leaves the project at zero
                    // references. For example, 1 drops to 0 and the key disappears.
                    if (refCount <= 0)
                    {
                        return;
                    }
                    else
                    {
                        _projectRefCounts[project.Guid] = refCount;
                    }
                }
                else
                {
                    if (GlobalServices.Context.TryGetService(out ITelemetryService telemetryService))
                    {
                        var startProcessEvent = new TrackingEvent(StringResources.ReferenceErrorToTheProject);
                        telemetryService.TrackEvent(startProcessEvent);
                    }
                }
            }
        }

        public void ReleaseCachedData()
        {
            lock (_projectRefCountsLockObject)
            {
                var projects = _service.Projects;
                foreach (var project in projects)
                {
                    // Projects with no entry read 0 here and have their cached data discarded.
                    _projectRefCounts.TryGetValue(project.Guid, out var refCount);
                    if (refCount == 0)
                    {
                        project.DiscardCachedData();
                    }
                }
            }
        }

        public void ProjectGuidChanged(Guid oldGuid, Guid newGuid)
        {
            lock (_projectRefCountsLockObject)
            {
                // Moves the count to the new Guid so references survive the change; Add throws if
                // newGuid already has an entry.
                if (_projectRefCounts.ContainsKey(oldGuid))
                {
                    int refCount = _projectRefCounts[oldGuid];
                    _projectRefCounts.Remove(oldGuid);
                    _projectRefCounts.Add(newGuid, refCount);
                }
            }
        }
    }
}
