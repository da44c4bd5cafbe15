/*
 * Keeps a SignalR push-notification connection in step with the Language Cloud login and the
 * active window's cloud projects. The constructor hooks aggregator events and the studio's
 * WindowCreated event. A closed login dialog, or the first window being created, leads to
 * ConnectToHubAsync, which disconnects, sets up the hub with the tenant and access token,
 * registers a handler for each message type, connects and subscribes to every cloud project. Later
 * events subscribe single projects, unregister projects, process pending messages for a project or
 * refresh a project. The project list comes from the active window's service context, so nothing
 * connects before a window exists.
 */
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Configuration;
using Garletor.BestMatchServiceStudioIntegration.Common.Events;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Telemetry;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.Events;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages;
using Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages.PushNotificationMessageModels;
using Garletor.TranslationStudio.Common.LanguageCloud;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MideLix.PushNotificationProvider;
using BestMatchConfig = MideLix.PushNotificationProvider.Config;

namespace Garletor.TranslationStudio.LanguageCloud.Services
{
    internal class SignalRSynchronizationService : ISignalRSynchronizationService
    {
        /// <summary>
        /// Name of the configuration section read in ConnectToHubAsync; if the section is missing,
        /// the hub is never set up.
        /// </summary>
        internal const string LanguageCloudSyncConfig = "LanguageCloudSyncConfig";
        private readonly ILogger<SignalRSynchronizationService> _logger;
        private readonly ICloudConfigurationProvider _cloudConfig;
        private readonly ILanguageCloudProjectDeletedService _languageCloudProjectDeletedService;
        private readonly IApplicationDispatcher _applicationDispatcher;
        private readonly ILoggerFactory _loggerFactory;
        private readonly ILanguageCloudProjectIntegratorBuilder _languageCloudProjectIntegratorBuilder;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILanguageCloudService _languageCloudService;
        private readonly IStudio _studio;
        private readonly ITelemetryService _telemetryService;
        private readonly IApiClientBuilder _apiClientBuilder;
        protected INotificationShower _notificationShower;
        protected ISignalRClient _signalRClient;
        private readonly IApiContext _apiContext;

        public SignalRSynchronizationService(
            ILogger<SignalRSynchronizationService> logger,
            INotificationShower notificationShower,
            IEventAggregator eventAggregator, 
            ILanguageCloudService languageCloudService,
            ICloudConfigurationProvider cloudConfig, 
            ISignalRClient signalRClient,
            IStudio studio,
            ILanguageCloudProjectDeletedService languageCloudProjectDeletedService,
            ITelemetryService telemetryService,
            IApiClientBuilder apiClientBuilder,
            IApiContext apiContext,
            IApplicationDispatcher applicationDispatcher,
            ILoggerFactory loggerFactory,
            ILanguageCloudProjectIntegratorBuilder languageCloudProjectIntegratorBuilder)
        {
            _logger = logger;
            _languageCloudProjectDeletedService = languageCloudProjectDeletedService;
            _applicationDispatcher = applicationDispatcher;
            _loggerFactory = loggerFactory;
            _languageCloudProjectIntegratorBuilder = languageCloudProjectIntegratorBuilder;
            _eventAggregator = eventAggregator;

            _cloudConfig = cloudConfig;
            _languageCloudService = languageCloudService;
            _studio = studio;
            _notificationShower = notificationShower;
            _signalRClient = signalRClient;
            _telemetryService = telemetryService;
            _apiClientBuilder = apiClientBuilder;
            _apiContext = apiContext;
            // Subscription failures are logged and swallowed so construction still succeeds;
            // handlers attached before the failing call stay attached.
            try
            {
                SubscribeEvents();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, ex.Message);
            }
        }

        /// <summary>
        /// Each Guid is converted with ToId(24), and order and count are kept; the hub subscription
        /// call takes these string ids.
        /// </summary>
        internal List<string> ConvertProjectIds(List<Guid> projectIds)
        {
            return projectIds.Select(id => id.ToId(24)).ToList();
        }

        /// <summary>
        /// Returns false with a null service when no active window exists yet or the window's
        /// context does not provide the service.
        /// </summary>
        private bool GetProjectService(out IProjectManagementService projectManagementService)
        {
            if (_studio.ActiveWindow != null)
            {
                return _studio.ActiveWindow.ServiceContext.TryGetService(out projectManagementService);
            }

            _logger.LogWarning("Active window on Studio not set yet");
            projectManagementService = null;
            return false;
        }

        private void SubscribeEvents()
        {
            // Each close of the login dialog reconnects; if the user is still not logged in,
            // ConnectToHubAsync just disconnects.
            _eventAggregator.GetEvent<CloudLoginDialogClosedEvent>().Subscribe(
                async _ =>
                {
                    await ConnectToHubAsync();
                });
            // Only the first created window triggers a connect, because the handler detaches
            // itself.
            _studio.WindowCreated += Studio_WindowCreated;
            // Subscribes one project; this does nothing while the client is not connected.
            _eventAggregator.GetEvent<SubscribeCloudProjectEvent>().Subscribe(
                async subscribeProjectEvent =>
                {
                    await SubscribeToProjectEventsAsync(new List<Guid> { subscribeProjectEvent.ProjectId });
                });
            // Asks the client to process messages for the given project id.
            _eventAggregator.GetEvent<CheckProjectMessagesEvent>().Subscribe(ProcessProject);
            // Removes the projects from the client's registrations, so their notifications stop
            // being handled.
            _eventAggregator.GetEvent<UnsubscribeCloudProjectEvent>().Subscribe(UnsubscribeCloudProject);
            _eventAggregator.GetEvent<SyncCloudProjectEvent>().Subscribe(
                async syncProjectEvent =>
                {
                    // Synchronised as a project the hub reports updated is, through the window's project list.
                    if (GetProjectService(out var projectManagementService))
                    {
                        // With no active window the sync request is silently dropped.
                        await projectManagementService.ProjectListSynchronizer.RefreshProjectAsync(syncProjectEvent.Project, "SyncCloudProjectOperation");
                    }
                });
        }

        /// <summary>
        /// The handler is detached before the await, so windows created during or after the connect
        /// do not start another one.
        /// </summary>
        private async void Studio_WindowCreated(object sender, EventArgs e)
        {
            _studio.WindowCreated -= Studio_WindowCreated;
            await ConnectToHubAsync();
        }

        private void ProcessProject(CheckProjectMessagesEvent e)
        {
            _signalRClient.ProcessMessage(e.ProjectId);
        }

        private void UnsubscribeCloudProject(UnsubscribeCloudProjectEvent e)
        {
            _signalRClient.Unregister(e.ProjectIds);
        }

        /// <summary>
        /// While disconnected this returns at once, so projects are only subscribed after a
        /// connection exists.
        /// </summary>
        private async Task SubscribeToProjectEventsAsync(List<Guid> projectIds)
        {
            if (!_signalRClient.IsConnected)
            {
                return;
            }

            string result = await _signalRClient.SubscribeToProjectChangesAsync(ConvertProjectIds(projectIds));
            // Projects the hub could not subscribe are collected from the JSON response and
            // unregistered locally, so the client keeps only working subscriptions.
            var subscriptionResponse = JsonConvert.DeserializeObject<ProjectSubscriptionResponse>(result);
            var unsubscribElist = new List<Guid>();
            foreach (var item in subscriptionResponse.UnsuccessfulSubscriptions)
            {
                var id = item.ProjectId.ToGuid();
                unsubscribElist.Add(id);
                _logger.LogWarning($"Subscription for project with id: {id} unsuccesful. TraceId: {item.TraceId}");
            }

            // Called even when the list is empty, that is, when every subscription succeeded.
            _signalRClient.Unregister(unsubscribElist);

            // For example, 5 requested projects with 2 failures send counts of 5 and 2; a
            // telemetry error is only logged and does not undo the subscriptions.
            try
            {
                SendTelemetryAboutProjectSubscription(projectIds.Count, subscriptionResponse.UnsuccessfulSubscriptions.Count());
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, ex.Message, Array.Empty<object>());
            }
        }

        /// <summary>
        /// Rebuilds the whole connection on each call: disconnect, set up, register handlers,
        /// connect, subscribe.
        /// </summary>
        private async Task ConnectToHubAsync()
        {
            // When not logged in, any existing connection is dropped and nothing is rebuilt.
            if (!_languageCloudService.IsLoggedIn())
            {
                _signalRClient.DisconnectAsync();
                return;
            }

            // The tenant passed to the hub is the currently selected one.
            string accountId = _languageCloudService.ApiContext.SelectedTenantId;

            List<Guid> projects;
            // Only projects flagged IsLCProject are subscribed. The list is taken before
            // disconnecting, so a missing window leaves any current connection untouched.
            if (GetProjectService(out var projectManagementService))
            {
                projects = projectManagementService.Projects
                    .Where(item => item.IsLCProject)
                    .Select(item => item.Guid).ToList();
            }
            else
            {
                _logger.LogError( "Could not retrieve project management service");
                return;
            }

            try
            {
                // The old connection is closed first so the new setup and registrations replace
                // it.
                await _signalRClient.DisconnectAsync();

                // A missing config section returns after the disconnect, which leaves the client
                // disconnected.
                var signalRConfig = _cloudConfig.GetConfigSection<BestMatchConfig.ISyncConfigurationSection>(LanguageCloudSyncConfig);
                if (signalRConfig == null)
                {
                    _logger.LogError( "Could not retrieve LanguageCloudSyncConfig section");
                    return;
                }

                // The hub is set up with the selected tenant, the current access token and the
                // push-notification URL from the API context.
                _signalRClient.SetupHubConnection(signalRConfig, accountId, _apiContext.AccessToken, _apiContext.UrlPushNotifications);
                // Every handler that needs projects gets the project management service of the
                // window that was active at connect time.
                _signalRClient.Register(new NewTranslationTaskMessage(_notificationShower, projectManagementService, _eventAggregator, _applicationDispatcher, _loggerFactory.CreateLogger<NewTranslationTaskMessage>()));
                _signalRClient.Register(new NewReviewTaskMessage(_notificationShower, projectManagementService, _eventAggregator, _applicationDispatcher, _loggerFactory.CreateLogger<NewReviewTaskMessage>()));
                _signalRClient.Register(new NewBilingualEngineeringMessage(_notificationShower, projectManagementService, _eventAggregator, _applicationDispatcher, _loggerFactory.CreateLogger<NewBilingualEngineeringMessage>()));
                // The token refresh handler gets the client itself, so it can act on the live
                // connection.
                _signalRClient.Register(new AccessTokenRefreshMessage(_languageCloudService, _signalRClient, _loggerFactory.CreateLogger<AccessTokenRefreshMessage>()));
                _signalRClient.Register(new AcceptTaskMessage(projectManagementService, _eventAggregator, _applicationDispatcher, _loggerFactory.CreateLogger<AcceptTaskMessage>()));
                _signalRClient.Register(new ProjectDeleteMessage(_languageCloudProjectDeletedService, projectManagementService, _eventAggregator, _loggerFactory.CreateLogger<ProjectDeleteMessage>()));
                _signalRClient.Register(new TaskAssignedMessage(_notificationShower, projectManagementService, _eventAggregator, _applicationDispatcher, _languageCloudService, _loggerFactory.CreateLogger<TaskAssignedMessage>()));
                // These two handlers get this service's logger rather than a logger for their own
                // type.
                _signalRClient.Register(new BatchTranslateMessage(_eventAggregator, _logger));
                _signalRClient.Register(new ConfirmationStatisticsUpdatedMessage(projectManagementService, _eventAggregator, _logger));
                _signalRClient.Register(new ProjectSettingsChangedMessage(projectManagementService, _apiClientBuilder, _loggerFactory, _languageCloudProjectIntegratorBuilder));
                _signalRClient.Register(new FileTypeSettingsChangedMessage(projectManagementService, _loggerFactory.CreateLogger<FileTypeSettingsChangedMessage>()));
                _signalRClient.Register(new AggregateSettingsChangedMessage(projectManagementService, _apiClientBuilder, _loggerFactory, _languageCloudProjectIntegratorBuilder));
                _signalRClient.Register(new ProjectUpdatedMessage(projectManagementService, _eventAggregator, _applicationDispatcher, _loggerFactory.CreateLogger<ProjectUpdatedMessage>()));
                _signalRClient.Register(new NewImplementCustomerReviewTaskMessage(_notificationShower, projectManagementService, _eventAggregator, _applicationDispatcher, _loggerFactory.CreateLogger<NewImplementCustomerReviewTaskMessage>()));
                _signalRClient.Register(new NewHumanSignOffMessage(_notificationShower, projectManagementService, _eventAggregator, _applicationDispatcher, _loggerFactory.CreateLogger<NewHumanSignOffMessage>()));

                // Handlers are registered before connecting, so messages that arrive right after
                // the connect already have a handler.
                await _signalRClient.TryConnectToHubAsync();
                // All cloud projects are subscribed in one call, which also sends the subscription
                // telemetry.
                await SubscribeToProjectEventsAsync(projects);
            }
            catch (Exception e)
            {
                // Any failure during setup, connect or subscription is logged, and there is no
                // retry here.
                _logger.LogError(e.ToString());
            }
        }

        /// <summary>
        /// The counts are added as string properties of one tracking event.
        /// </summary>
        private void SendTelemetryAboutProjectSubscription(int numberOfCloudProjects, int numberOfFailedSubscriptions)
        {
            var trackingEvent = new TrackingEvent("Subscribing to cloud projects");
            trackingEvent.Properties.Add("NumberOfCloudProjects", numberOfCloudProjects.ToString());
            trackingEvent.Properties.Add("NumberOfFailedSubscriptions", numberOfFailedSubscriptions.ToString());
            _telemetryService.TrackEvent(trackingEvent);
        }
    }
}
