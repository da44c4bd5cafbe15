/*
 * Saves a new cloud project from the wizard data, downloads it back and turns it into a local
 * project. It then refreshes the project lists, selects the new project and publishes a
 * subscription event. Progress text goes to the status-bar label through the studio window's
 * Invoke, and a one-shot 3-second timer clears the label afterwards. A failure at any step is
 * caught and shown as a notification chosen by the exception type or its inner exception type.
 * CreateProjectAsync is the entry point, because it creates the timer that Initialize,
 * ClearLabelDelayed and the Elapsed handler use.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using Garletor.ApiClientSdk.Core.Exceptions;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.LanguageCloud;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Notifications;
using Garletor.Platform.Interfaces.Timers;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.SaveData
{
    public class CloudProjectCreator
    {
        private readonly ILanguageCloudProjectWizardData _languageCloudProjectWizardData;
        private readonly ILCSaveDataProviders _languageCloudSaveDataProviders;
        private readonly ILCProjectWizardStatusNotifier _languageCloudProjectWizardStatusNotifier;
        private readonly IProjectManagementService _projectManagementService;
        private readonly ILanguageCloudProjectIntegrator _languageCloudProjectIntegrator;
        private readonly Action<IProject> _languageCloudWizard_ProcessCompleted;
        private readonly ITrackTelemetryHelper _telemetryHelper;
        private readonly IApiClientBuilder _apiClientBuilder;
        private readonly IEventAggregator _eventAggregator;
        private readonly ITimerWrapperFactory _timerWrapperFactory;
        private readonly IStudioWindow _studioWindow;
        /// <summary>
        /// Created in CreateProjectAsync; it is null before the first call.
        /// </summary>
        private ITimerWrapper _timer;
        /// <summary>
        /// Looked up from the status bar on first use and then reused.
        /// </summary>
        private ICommandBarLabel _label;

        /// <summary>
        /// Holds the id string that SaveProjectAsync returns; DownloadCompleted later parses it as
        /// a GUID.
        /// </summary>
        public string ProjectId { get; set; }

        public CloudProjectCreator(ILCSaveDataProviders languageCloudSaveDataProviders,
            ILanguageCloudProjectWizardData languageCloudProjectWizardData,
            ILCProjectWizardStatusNotifier languageCloudProjectWizardStatusNotifier,
            IProjectManagementService projectManagementService,
            ILanguageCloudProjectIntegrator languageCloudProjectIntegrator,
            Action<IProject> languageCloudWizard_ProcessCompleted,
            ITrackTelemetryHelper telemetryHelper,
            IApiClientBuilder apiClientBuilder,
            IEventAggregator eventAggregator,
            ITimerWrapperFactory timerWrapperFactory,
            IStudioWindow studioWindow)
        {
            _languageCloudProjectWizardData = languageCloudProjectWizardData;
            _languageCloudSaveDataProviders = languageCloudSaveDataProviders;
            _languageCloudProjectWizardStatusNotifier = languageCloudProjectWizardStatusNotifier;
            _projectManagementService = projectManagementService;
            _languageCloudProjectIntegrator = languageCloudProjectIntegrator;
            _languageCloudWizard_ProcessCompleted = languageCloudWizard_ProcessCompleted;
            _telemetryHelper = telemetryHelper;
            _apiClientBuilder = apiClientBuilder;
            _eventAggregator = eventAggregator;
            _timerWrapperFactory = timerWrapperFactory;
            _studioWindow = studioWindow;
        }

        public async Task CreateProjectAsync()
        {
            // Interval is 3000 ms. With AutoReset off, each Start raises Elapsed only once.
            _timer = _timerWrapperFactory.GetTimer(3000);
            _timer.AutoReset = false;
            _timer.Elapsed += _timer_Elapsed;

            // Must run after the timer is created, because Initialize reads _timer.Enabled.
            Initialize();

            _languageCloudProjectWizardStatusNotifier.ShowCreateProjectInProgressNotification(_languageCloudProjectWizardData.ProjectName);

            await StartOperationAsync();
        }

        private async Task StartOperationAsync()
        {
            // Label changes go through the window's Invoke so they run on the window's thread,
            // since code after an await may resume elsewhere.
            _studioWindow.Invoke(new MethodInvoker(() =>
            {
                _label.Text = StringResources.LCProjectWizard_CreateProjectJobName;
            }));

            try
            {
                ProjectId =
                    await _languageCloudSaveDataProviders.ProjectProvider.SaveProjectAsync(
                        _languageCloudProjectWizardData);
                      
                // Telemetry is sent only after the save has succeeded.
                TrackTelemetryEvent();

                _studioWindow.Invoke(new MethodInvoker(() =>
                {
                    _label.Text = StringResources.LCProjectWizard_DownloadJobName;
                }));

                var studioBFFService = _apiClientBuilder.BuildDefault<IStudioBFFService, StudioBFFService>();

                var downloadedProjectModel = await studioBFFService.DownloadProjectAsync(ProjectId, true);

                // Builds the local project from the downloaded model; DownloadCompleted runs only
                // if this returns without throwing.
                _languageCloudProjectIntegrator.CreateStudioProject(downloadedProjectModel);

                DownloadCompleted();
            }
            catch (Exception ex)
            {
                // Exceptions from the save, telemetry, download, integration or completion steps
                // all end here and are not rethrown, so CreateProjectAsync completes normally
                // after a failure.
                ShowFailureNotification(ex);
            }
            finally
            {
                // The label is cleared right away, and then the timer is started to clear it again
                // after 3 seconds.
                _studioWindow.Invoke(new MethodInvoker(() =>
                {
                    _label.Text = "";
                }));

                _studioWindow.Invoke(new MethodInvoker(ClearLabelDelayed));
            }
        }       

        private void TrackTelemetryEvent()
        {            
            _telemetryHelper.TrackTelemetryAllowSourceEditingEvent(_languageCloudProjectWizardData.AllowSourceEditing);

            // These Select queries are lazy; they are enumerated only when the telemetry helper
            // reads them.
            var fileExtensions = _languageCloudProjectWizardData.ProjectFiles.Select(f => f.FileExtension);
            var targetLanguages = _languageCloudProjectWizardData.TargetLanguages.Select(t => t.IsoAbbreviation);
            _telemetryHelper.TrackTelemetryFileTypesLanguages(fileExtensions,
                _languageCloudProjectWizardData.SourceLanguage.IsoAbbreviation,
                targetLanguages);
        }

        private void DownloadCompleted()
        {
            _projectManagementService.RefreshCloudProjectsList(false);
            _projectManagementService.RefreshProjects();
            // If ProjectId is not a valid GUID, projectGuid stays Guid.Empty, and that value is
            // passed to the lookup, the notification and the event.
            Guid.TryParse(ProjectId, out var projectGuid);
            // This lookup runs after both refreshes.
            _projectManagementService.CurrentProject =
                _projectManagementService.ProjectsProvider.GetProject(projectGuid);
            // The completion callback is optional; a null callback is skipped.
            _languageCloudWizard_ProcessCompleted?.Invoke(_projectManagementService.CurrentProject);
            _languageCloudProjectWizardStatusNotifier.ShowPreparingProjectNotification(
                _languageCloudProjectWizardData.ProjectName, projectGuid);
            _eventAggregator.Publish(new SubscribeCloudProjectEvent(projectGuid));
        }

        private void ShowFailureNotification(Exception exception)
        {
            // A null exception produces no notification.
            if (exception == null)
            {
                return;
            }
            // The exception's own type is checked before its inner exception. So an unauthorized
            // or connection exception always gets the server-connection message, whatever it
            // wraps.
            if (exception is ApiUnauthorizedException || exception is ApiConnectionException)
            {
                _languageCloudProjectWizardStatusNotifier
                    .ShowServerConnectionFailureNotification(_languageCloudProjectWizardData.ProjectName);
            }
            else if (exception is Desktop.Platform.StudioOfflineException)
            {
                _languageCloudProjectWizardStatusNotifier
                       .ShowProjectCreationFailureNotification(_languageCloudProjectWizardData.ProjectName);
            }
            else if (exception.InnerException is System.Threading.Tasks.TaskCanceledException)
            {
                _languageCloudProjectWizardStatusNotifier
                    .ShowInternetConnectionFailureNotification(_languageCloudProjectWizardData.ProjectName);
            }
            else if (exception.InnerException is ApiErrorException)
            {
                _languageCloudProjectWizardStatusNotifier.ShowApiErrorNotification(
                    _languageCloudProjectWizardData.ProjectName,
                    MapLanguageCloudErrorMessages(exception.InnerException.Message));
            }
            else
            {
                // Anything not matched above gets the generic save-failure notification, with the
                // message and the exception itself.
                _languageCloudProjectWizardStatusNotifier.ShowProjectSaveFailureNotification(
                    _languageCloudProjectWizardData.ProjectName, exception.Message, exception);
            }
        }

        /// <summary>
        /// Takes the text after the first "Error message:" marker and before the next "Status
        /// code:" marker, then trims it. For example, "Failed. Error message: Invalid workflow id
        /// Status code: 400" gives "Invalid workflow id". The message must contain "Error
        /// message:"; otherwise reading index 1 of the split result throws.
        /// </summary>
        private string MapLanguageCloudErrorMessages(string exceptionMessage)
        {
            string mappedMessage;
            var errorMessageSplits = exceptionMessage.Split(new[] {"Error message:"}, StringSplitOptions.None);
            var statusCodeSplit = errorMessageSplits[1].Split(new[] {"Status code:"}, StringSplitOptions.None);
            var errorMessage = statusCodeSplit[0].Trim();

            // Matching is exact and case-sensitive. The four known invalid-id texts name the
            // affected setting through ProjectApiErrorResource, and any other text is put into
            // ProjectLanguageCloudApiError as it is.
            switch (errorMessage)
            {
                case "Invalid workflow id":
                    mappedMessage = string.Format(StringResources.ProjectApiErrorResource,
                        StringResources.LanguageCloudProjectWizard_WorkflowResource);
                    break;
                case "Invalid pricing model id":
                    mappedMessage = string.Format(StringResources.ProjectApiErrorResource,
                        StringResources.LanguageCloudProjectWizard_PricingModelResource);
                    break;
                case "Invalid translation profile id":
                    mappedMessage = string.Format(StringResources.ProjectApiErrorResource,
                        StringResources.LanguageCloudProjectWizard_TranslationEngineResource);
                    break;
                case "Invalid file processing configuration id":
                    mappedMessage = string.Format(StringResources.ProjectApiErrorResource,
                        StringResources.LanguageCloudProjectWizard_FileTypeConfigurationResource);
                    break;
                default:
                    mappedMessage = string.Format(StringResources.ProjectLanguageCloudApiError, errorMessage);
                    break;
            }

            return mappedMessage;
        }

        private void Initialize()
        {
            // The "statusmessage" item is fetched only while _label is null. If that item is not
            // an ICommandBarLabel, the cast gives null.
            _label = _label ?? _studioWindow.CommandBars.StatusBar["statusmessage"] as ICommandBarLabel;

            // Stops a running timer so that no delayed clear is pending while the new operation
            // writes to the label.
            if (_timer.Enabled)
            {
                _timer.Stop();
            }
        }

        private void ClearLabelDelayed()
        {
            _timer.Start();
        }

        /// <summary>
        /// Elapsed may be raised off the window's thread, so the clear is marshalled with
        /// BeginInvoke when the window needs it. The timer is then stopped and the handler is
        /// removed, so each timer clears the label only once.
        /// </summary>
        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (_studioWindow.InvokeRequired)
            {
                _studioWindow.BeginInvoke(new MethodInvoker(ClearLabel));
            }
            else
            {
                ClearLabel();
            }

            _timer.Stop();
            _timer.Elapsed -= _timer_Elapsed;
        }

        /// <summary>
        /// Guards against a status-bar item that was not a label.
        /// </summary>
        private void ClearLabel()
        {
            if(_label != null)
                _label.Text = string.Empty;
        }
    }
}
