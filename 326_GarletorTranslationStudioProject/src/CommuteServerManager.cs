/*
 * Holds projects keyed by Guid, behind a lock shared by callers and one background thread.
 * StartSynchronizationThread starts that thread once. It waits for an interval or a resume signal,
 * then runs Synchronize. Synchronize takes the published projects, skips any whose server is
 * unsupported or has no cached identity, and asks each remaining project's publish operation to
 * synchronize. SyncStart, one SyncOperation per attempted project and SyncComplete report each
 * round. They are raised on the synchronizing thread, so a handler that touches the UI must
 * marshal itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.Interfaces;
using Garletor.ProjectApi.Implementation.Server;
using Garletor.ProjectApi.Server;
using Microsoft.Extensions.Logging;

namespace Garletor.TranslationStudio.ProjectServerPlugin
{
    /// <summary>
    /// Keeps the published projects it is given in step with their servers: a thread of its own brings each up to
    /// the latest package its server has of it, once a minute and whenever it is resumed. A project whose server the
    /// user is not signed in to waits, so that no sign-in is asked for from the thread.
    /// </summary>
    public class CommuteServerManager : ICommuteServerManager
    {
        /// <summary>
        /// Read on every wait, so a change takes effect from the next round.
        /// </summary>
        internal static TimeSpan SynchronizationInterval = TimeSpan.FromMinutes(1);

        private readonly IProjectsProvider _projectsProvider;
        private readonly ILogger _logger;
        private readonly IProjectServerCommuteClientFactory _commuteClientFactory;
        private readonly IIdentityInfoCache _identityInfoCache;
        /// <summary>
        /// Also the lock object for _thread. A Guid maps to at most one project.
        /// </summary>
        private readonly Dictionary<Guid, IProject> _projects = new Dictionary<Guid, IProject>();
        /// <summary>
        /// Auto-reset: one Set wakes a single wait and clears itself, and several Sets made before
        /// the thread waits count as one.
        /// </summary>
        private readonly AutoResetEvent _resume = new AutoResetEvent(false);
        private Thread _thread;

        public CommuteServerManager(IProjectsProvider projectsProvider, ILoggerFactory loggerFactory, IEventAggregator eventAggregator,
            IProjectServerCommuteClientFactory commuteClientFactory, IIdentityInfoCache identityInfoCache, IProjectRepositorySerializer projectRepositorySerializer)
        {
            _projectsProvider = projectsProvider;
            _logger = loggerFactory.CreateLogger<CommuteServerManager>();
            _commuteClientFactory = commuteClientFactory;
            _identityInfoCache = identityInfoCache;
        }

        public event EventHandler<SyncEventArgs> SyncStart;

        public event EventHandler<SyncOperationEventArgs> SyncOperation;

        public event EventHandler<SyncEventArgs> SyncComplete;

        public bool HasNetworkConnection
        {
            get { return NetworkInterface.GetIsNetworkAvailable(); }
        }

        public bool IsSynchronizingProject(IProject project)
        {
            lock (_projects)
            {
                return _projects.ContainsKey(project.Guid);
            }
        }

        public void StartProjectSynchronization(IProject project)
        {
            lock (_projects)
            {
                // The indexer is used rather than Add, so a second start with the same Guid
                // replaces the stored project instead of throwing.
                _projects[project.Guid] = project;
            }
        }

        public void StopProjectSynchronization(IProject project)
        {
            lock (_projects)
            {
                _projects.Remove(project.Guid);
            }
        }

        public void StartSynchronizationThread()
        {
            lock (_projects)
            {
                // _thread is never cleared, so every call after the first returns here.
                if (_thread != null)
                {
                    return;
                }
                // A background thread, so it does not keep the process alive at exit.
                _thread = new Thread(Run) { IsBackground = true, Name = nameof(CommuteServerManager) };
                _thread.Start();
            }
        }

        /// <summary>
        /// The thread synchronizes now, without waiting for its next round.
        /// </summary>
        public void ResumeSynchronizationThread()
        {
            _resume.Set();
        }

        private void Run()
        {
            while (true)
            {
                // The wait comes first, so the first round runs after one interval or a resume,
                // not at start. WaitOne's result is ignored, so a timeout and a signal lead to the
                // same round.
                _resume.WaitOne(SynchronizationInterval);
                Synchronize();
            }
        }

        /// <summary>
        /// One round: each project whose server the user is signed in to gets the server's latest package.
        /// </summary>
        internal void Synchronize()
        {
            List<IProject> projects;
            // The list is copied under the lock and the network work below runs outside it, so
            // Start and Stop calls are not held up by a slow server.
            lock (_projects)
            {
                // A project the provider no longer lists is not synchronized.
                projects = _projects.Values.Where(p => p.IsPublished && _projectsProvider.GetProject(p.Guid) != null).ToList();
            }
            // Returns before SyncStart, so an empty round or one without network raises no events
            // at all. HasNetworkConnection tells only that some network interface is up, not that
            // a server answers.
            if (projects.Count == 0 || !HasNetworkConnection)
            {
                return;
            }

            SyncStart?.Invoke(this, new SyncEventArgs(false));
            bool updated = false;
            foreach (IProject project in projects)
            {
                Uri serverUri = project.PublishProjectOperation.UnqualifiedServerUri;
                // Support is checked on the full server address, but the identity cache is looked
                // up by the unqualified one. A project skipped here raises no SyncOperation.
                if (!_commuteClientFactory.SupportsServerUri(project.PublishProjectOperation.ServerUri) || !_identityInfoCache.ContainsKey(serverUri.AbsoluteUri))
                {
                    continue;
                }
                string description = string.Format(StringResources.CommuteServerManager_Synchronizing, project.Name);
                SyncOperation?.Invoke(this, new SyncOperationEventArgs(false, SyncOperationStatus.InProgress, description));
                try
                {
                    bool projectUpdated = ((PublishProjectOperation)project.PublishProjectOperation).Synchronize();
                    // True if any project changed, and SyncComplete reports it. For example,
                    // results false, true, false give true.
                    updated |= projectUpdated;
                    SyncOperation?.Invoke(this, new SyncOperationEventArgs(projectUpdated, SyncOperationStatus.Completed, description));
                }
                catch (Exception exception)
                {
                    // A failure is logged and reported for this project only, and the loop goes on
                    // with the next one.
                    _logger.LogError(exception, "Synchronizing project {0} with {1} failed", project.Name, serverUri);
                    SyncOperation?.Invoke(this, new SyncOperationEventArgs(false, SyncOperationStatus.Error, description, exception));
                }
            }
            SyncComplete?.Invoke(this, new SyncEventArgs(updated));
        }
    }
}
