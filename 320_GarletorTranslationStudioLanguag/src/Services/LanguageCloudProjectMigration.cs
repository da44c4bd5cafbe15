/*
 * Finds active projects that need folder-structure migration on the cloud service, marks them and
 * shows a notification linking to a help article. CheckProjectsForMigration runs only while logged
 * in; otherwise it waits on a login-status event, and it also reruns when connectivity turns
 * Online. GetProjectsForMigration checks projects with no migration status, running one checker
 * call per account concurrently and merging the results by key. MarkProjectsForMigration then
 * writes a status and a disabled flag to every active project and saves each one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Commands;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Notifications;

namespace Garletor.TranslationStudio.LanguageCloud.Services
{
    public class LanguageCloudProjectMigration : ILanguageCloudProjectMigration
    {
        private const string FolderStructureMigration = "FolderStructureMigration";
        private const string MigrateProjectsNotificationKey = "MigrateProjectsNotificationKey";
        private const string FolderStructureProjectMigrationKBArticle = "Migrate-projects-with-folder-structure";
        /// <summary>
        /// Created once per instance, so every notification built by this instance uses the same
        /// id.
        /// </summary>
        public readonly Guid _notificationId = Guid.NewGuid();
        private readonly ILanguageCloudService _languageCloudService;
        private readonly IApiClientBuilder _apiClientBuilder;
        private readonly IProjectMigrationChecker _projectMigrationChecker;
        private readonly IProjectsProvider _projectsProvider;
        private readonly ILogger _log;
        private readonly INotificationShower _notificationShower;
        private readonly IProcessStarter _processStarter;

        public LanguageCloudProjectMigration(ILanguageCloudService languageCloudService, IApiClientBuilder apiClientBuilder, IProjectMigrationChecker projectMigrationChecker, IProjectsProvider projectsProvider, IEventAggregator eventAggregator, ILogger log, INotificationShower notificationShower, IProcessStarter processStarter)
        {
            _languageCloudService = languageCloudService;
            _apiClientBuilder = apiClientBuilder;
            _projectMigrationChecker = projectMigrationChecker;
            _projectsProvider = projectsProvider;
            _log = log;
            _notificationShower = notificationShower;
            _processStarter = processStarter;
           
            // Subscribing here means any later switch to Online reruns the migration check for the
            // lifetime of this object.
            var statusChanged = eventAggregator.GetEvent<StudioConnectivityStatusChanged>();
            statusChanged.Subscribe(OnStudioConnectivityStatusChanged);
        }
        public void CheckProjectsForMigration()
        {
            if (_languageCloudService.IsLoggedIn())
            {
                try
                {
                    var allProjects = _projectsProvider.GetActiveProjects();
                    var projectsForMigration = GetProjectsForMigration(allProjects);
                    // Only the FolderStructureMigration key leads to marking and a notification;
                    // any other keys the checker returns are ignored.
                    if (projectsForMigration.Any() && projectsForMigration.ContainsKey(FolderStructureMigration))
                    {
                        // All active projects are passed, not only the checked ones, so each of
                        // them gets a status written and saved.
                        MarkProjectsForMigration(projectsForMigration[FolderStructureMigration], allProjects);
                        var migrateProjectsButtonCommand = new OpenKBArticleCommand(_processStarter, FolderStructureProjectMigrationKBArticle, new NotificationCommandData { CommandText = StringResources.MigrateProjectsKBArticle });

                        // The same key is used to show the notification and to clear it.
                        _notificationShower.Create(StringResources.LCProjectsMigration_NotificationTitle, _notificationId)
                             .WithAlwaysVisibleDetails(new List<string> { StringResources.LCProjectsMigration_NotificationDescription })
                             .WithLinkAction(migrateProjectsButtonCommand)
                             .WithClearAction(MigrateProjectsNotificationKey)
                             .Show(MigrateProjectsNotificationKey, StringResources.MigrateProjectsNotificationGroupTitle);
                    }
                }
                catch (Exception e)
                {
                    // Failures from the provider, the checker tasks or saving are logged and
                    // swallowed, and no notification is shown.
                    _log.LogError(e, e.Message);
                }
            }
            else
            {
                // Defers the check: the handler reruns this method once the login status reports
                // logged in.
                _languageCloudService.LoginStatusChanged += HandleCloudLoginStatusChanged;
            }
        }

        internal void MarkProjectsForMigration(List<IProject> projectsToBeMigrated, IEnumerable<IProject> activeProjects)
        {
            foreach (var project in activeProjects)
            {
                // Every active project is overwritten and saved, including ones already marked
                // earlier; projects already PENDING stay PENDING, and anything else not in the
                // pending list becomes NOT_AVAILABLE, so later runs skip it.
                project.FolderStructureMigration = projectsToBeMigrated.Contains(project) || project.FolderStructureMigration == FolderStructureMigrationStatus.PENDING
                    ? FolderStructureMigrationStatus.PENDING
                    : FolderStructureMigrationStatus.NOT_AVAILABLE;
                // For example, a project that was PENDING before this run stays PENDING and stays
                // disabled, while an unlisted project with status NONE becomes NOT_AVAILABLE and
                // is enabled.
                project.IsProjectDisabled = project.FolderStructureMigration == FolderStructureMigrationStatus.PENDING;
                project.Save();
            }
        }

        /// <summary>
        /// Returns an empty map when logged out or when Accounts is null, so callers then mark and
        /// show nothing.
        /// </summary>
        internal Dictionary<string, List<IProject>> GetProjectsForMigration(IEnumerable<IProject> projectsToBeVerified)
        {
            Dictionary<string, List<IProject>> projectsToBeMigrated = new Dictionary<string, List<IProject>>();

            //return a new Dict is the user is not Logged In
            if (!_languageCloudService.IsLoggedIn())
            {
                return projectsToBeMigrated;
            }
            if(_languageCloudService.Accounts==null)
            {
                return projectsToBeMigrated;
            }

            //Get only the projects that don't have a specific FolderSructureMigration set
            projectsToBeVerified = projectsToBeVerified.Where(p => p.FolderStructureMigration==FolderStructureMigrationStatus.NONE);

            // One checker call is made per distinct account id, each with its own client and only
            // that account's projects.
            var projectsGroupedByAccountId = projectsToBeVerified.Select(p => p.AccountId).Distinct();
            // The sequence is lazy, so the calls start when WhenAll enumerates it, and the
            // filtered sequence above is evaluated again for each account.
            var tasks = projectsGroupedByAccountId.Select(a => _projectMigrationChecker.CheckForMigrationAsync(CreateService(a), projectsToBeVerified.Where(p => p.AccountId == a).ToList()));
            // The caller blocks on Result until every account has finished; ConfigureAwait(false)
            // inside Task.Run keeps the awaited continuation off the caller's context.
            var resultProjects = Task.Run(async () =>
            {
                return await Task.WhenAll(tasks).ConfigureAwait(false);
            });
            foreach (var resultProject in resultProjects.Result)
            {
                //Iterate through each result, for each key have the same list of migrated projects
                foreach (var resultKey in resultProject.Keys)
                {
                    // Lists for a shared key are concatenated, e.g. account A returning X: p1 and
                    // account B returning X: p2 gives X: p1, p2.
                    if (projectsToBeMigrated.ContainsKey(resultKey))
                    {
                        projectsToBeMigrated[resultKey].AddRange(resultProject[resultKey]);
                    }
                    else
                    {
                        // Stores the checker's own list, so later AddRange calls for this key
                        // append to that same list.
                        projectsToBeMigrated.Add(resultKey, resultProject[resultKey]);
                    }
                }
            }
            return projectsToBeMigrated;
        }

        /// <summary>
        /// Each client is built for one account id through the multi-tenant builder.
        /// </summary>
        private IStudioBFFService CreateService(string accountId) => _apiClientBuilder.BuildWithMultiTenant<IStudioBFFService, StudioBFFService>(accountId);

        private void HandleCloudLoginStatusChanged(object sender, EventArgs e)
        {
            if (_languageCloudService.IsLoggedIn())
            {
                CheckProjectsForMigration();
            }
            // Logged on every login-status change, whether or not the check ran.
            _log.LogInformation("Executed CloudStatusChanged for ProjectMigration.");
        }
        private void OnStudioConnectivityStatusChanged(StudioConnectivityStatusChanged newConnectivityStatus)
        {
            // The property pattern also rejects a null event payload, so only a non-null Online
            // status triggers the check.
            if (newConnectivityStatus is { NewConnectivityStatus: ConnectivityStatus.Online })
            {
                CheckProjectsForMigration();
            }
        }
    }
}
