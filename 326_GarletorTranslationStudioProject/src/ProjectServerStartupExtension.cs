/*
 * Adds two server status labels to the studio's status bar, one for synchronization and one for
 * the logged-on user, once a window exists. Execute only subscribes to WindowCreated. The handler
 * then unsubscribes itself, so the labels are added on the first raise of that event alone. Each
 * label is built from services taken in through the constructor and then inserted into the active
 * window's status bar. Any exception while building or inserting the labels is logged and not
 * rethrown.
 */
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.Timers;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.ProjectManagement;
using System;

namespace Garletor.TranslationStudio.ProjectServerPlugin
{
    internal class ProjectServerStartupExtension : IStudioStartupAction
    {
        private readonly IStudio _studio;
        private readonly ILogger<ProjectServerStartupExtension> _logger;
        private readonly IInternalUIFactory _internalUIFactory;
        private readonly IJobService _jobService;
        private readonly IMessageService _messageService;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IProjectManagementService _projectManagementService;
        /// <summary>
        /// Its CommuteServerManager is handed to the synchronization label when that label is
        /// created.
        /// </summary>
        private readonly IServerProjectService _serverProjectService;
        private readonly IProjectServerCommuteClientFactory _projectServerCommuteClientFactory;
        private readonly IIdentityInfoCache _identityInfoCache;
        private readonly IWizardBuilder _wizardBuilder;
        private readonly ITimerWrapperFactory _timerWrapperFactory;
        private readonly IUserManagerClientFactory _userManagerClientFactory;

        public ProjectServerStartupExtension(
            IStudio studio,
            ILogger<ProjectServerStartupExtension> logger,
            IInternalUIFactory internalUIFactory,
            IJobService jobService,
            IMessageService messageService,
            IExceptionHandlingService exceptionHandlingService,
            IProjectManagementService projectManagementService,
            IServerProjectService serverProjectService,
            IProjectServerCommuteClientFactory projectServerCommuteClientFactory,
            IIdentityInfoCache identityInfoCache,
            IWizardBuilder wizardBuilder,
            ITimerWrapperFactory timerWrapperFactory,
            IUserManagerClientFactory userManagerClientFactory)
        {
            _studio = studio;
            _logger = logger;
            _internalUIFactory = internalUIFactory;
            _jobService = jobService;
            _messageService = messageService;
            _exceptionHandlingService = exceptionHandlingService;
            _projectManagementService = projectManagementService;
            _serverProjectService = serverProjectService;
            _projectServerCommuteClientFactory = projectServerCommuteClientFactory;
            _identityInfoCache = identityInfoCache;
            _wizardBuilder = wizardBuilder;
            _timerWrapperFactory = timerWrapperFactory;
            _userManagerClientFactory = userManagerClientFactory;
        }

        public void Execute()
        {
            // The status bar belongs to a window, so label creation waits for this event instead
            // of running now.
            _studio.WindowCreated += Studio_WindowCreated;
        }

        private void Studio_WindowCreated(object sender, EventArgs e)
        {
            // Uses ActiveWindow rather than the event sender. Unsubscribing before the try means a
            // later WindowCreated adds no second pair of labels, even when this attempt throws.
            var window = _studio.ActiveWindow;
            _studio.WindowCreated -= Studio_WindowCreated;

            try
            {
                SynchronizationStatusBarLabel synchronizationStatusBarLabel = new SynchronizationStatusBarLabel(_timerWrapperFactory);
                // Inserted at index 0. The next insert, also at 0, pushes this label to index 1.
                window.CommandBars.StatusBar.Insert(0, synchronizationStatusBarLabel.Create(_internalUIFactory, _studio, _serverProjectService.CommuteServerManager));

                LoggedOnUserStatusBarLabel loggedOnUserStatusBarLabel = new LoggedOnUserStatusBarLabel();
                // Placed at index 0, so the logged-on user label ends up ahead of the
                // synchronization label.
                window.CommandBars.StatusBar.Insert(0, loggedOnUserStatusBarLabel.Create(
                    _internalUIFactory,
                    _jobService,
                    _projectManagementService,
                    _identityInfoCache,
                    _messageService,
                    window,
                    _exceptionHandlingService,
                    _projectServerCommuteClientFactory,
                    _wizardBuilder,
                    _userManagerClientFactory));
            }
            catch (Exception ex)
            {
                // Swallowed so a label failure does not abort startup. If the second insert fails,
                // the first label stays in the status bar.
                _logger.LogError(ex, "Error adding status bar labels");
            }
        }
    }
}
