/*
 * Holds the state that the Language Cloud project wizard pages fill in and, when the wizard
 * finishes, turns it into a cloud project. The constructor only stores services. OnFinish builds
 * save-data providers from ApiClientBuilder, a telemetry helper and a project integrator, then
 * hands them to CloudProjectCreator together with this object, a status notifier and the
 * LanguageCloudWizard_ProcessCompleted callback. ApiClientBuilder and the callback must therefore
 * be set before OnFinish runs. The summary page reads SummarySections, which is rebuilt from the
 * current property values on every access.
 */
using System;
using System.Collections.Generic;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Controls.Summary;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Platform.Interfaces.Licensing.Subscription;
using Garletor.Platform.Interfaces.Timers;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.TranslationStudio.LanguageCloud.Common.DataProviders;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Notifications;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.SaveData;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Summary;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard
{
    public class LanguageCloudProjectWizardData : AbstractWizardData, ILanguageCloudProjectWizardData, ISummaryData
    {
        private readonly ILanguageCloudUriHelper _uriHelper;
        private readonly ITimerWrapperFactory _timerWrapperFactory;
        private readonly IStudioWindow _studioWindow;
        private readonly IEventAggregator _eventAggregator;
        private readonly ITelemetryService _telemetryService;
        private readonly INotificationShower _notificationShower;
        private readonly IMessageService _messageService;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IProjectManagementService _projectManagementService;
        private readonly ILanguageCloudProjectIntegratorBuilder _languageCloudProjectIntegratorBuilder;
        /// <summary>
        /// These lists start empty rather than null, so pages can add to them without a null check;
        /// the public setters can still replace them.
        /// </summary>
        public List<string> TemporaryFiles { get; set; } = new List<string>();
        public List<File> ProjectFiles { get; set; } = new List<File>();
        public List<Resource> Resources { get; set; } = new List<Resource>();


        /// <summary>
        /// Only stores the services that OnFinish later forwards to the project creation objects;
        /// nothing is checked here, so null arguments are kept as given.
        /// </summary>
        public LanguageCloudProjectWizardData(
            ILanguageCloudUriHelper uriHelper,
            ITimerWrapperFactory timerWrapperFactory,
            IStudioWindow studioWindow,
            IEventAggregator eventAggregator,
            ITelemetryService telemetryService,
            INotificationShower notificationShower,
            IMessageService messageService,
            IExceptionHandlingService exceptionHandlingService,
            IProjectManagementService projectManagementService,
            ILanguageCloudProjectIntegratorBuilder languageCloudProjectIntegratorBuilder)
        {
            _uriHelper = uriHelper;
            _timerWrapperFactory = timerWrapperFactory;
            _studioWindow = studioWindow;
            _eventAggregator = eventAggregator;
            _telemetryService = telemetryService;
            _notificationShower = notificationShower;
            _messageService = messageService;
            _exceptionHandlingService = exceptionHandlingService;
            _projectManagementService = projectManagementService;
            _languageCloudProjectIntegratorBuilder = languageCloudProjectIntegratorBuilder;
        }

        public ISubscriptionLicense SubscriptionLicense { get; set; }
        public string ProjectName { get; set; }
        public Location Location { get; set; }
        public string Customer { get; set; }
        public FileTypeConfiguration FileTypeSettings { get; set; }
        public ProjectTemplateModel ProjectTemplate { get; set; }
        public DateTime? DueDate { get; set; }
        public string Description { get; set; }
        public Language SourceLanguage { get; set; }
        /// <summary>
        /// Unlike the lists above, TargetLanguages has no initializer and stays null until a page
        /// assigns it.
        /// </summary>
        public List<Language> TargetLanguages { get; set; }
        public TranslationEngine SelectedTranslationEngine { get; set; }
        public string WorkflowId { get; set; }
        public string WorkflowName { get; set; }
        public string PricingModelId { get; set; }
        public string PricingModelName { get; set; }
        public string TranslationProfileId { get; set; }
        /// <summary>
        /// The presenter reads these flags to decide which optional pages to add, so they must be
        /// set before the wizard is built.
        /// </summary>
        public IEntitlements Entitlements { get; set; }
        public string ResourcesQueryStrategy { get; set; }
        public FoldersModelResponse Folders { get; set; }
        public List<string> Permissions { get; set; }

        public bool AllowSourceEditing { get; set; }

        /// <summary>
        /// A new CloudProjectDetailSectionBuilder runs on every read and nothing is cached, so the
        /// sections reflect the property values at the moment of reading.
        /// </summary>
        public IList<SummarySection> SummarySections => new CloudProjectDetailSectionBuilder(this).Build();

        /// <summary>
        /// Only code in this assembly can set it. The presenter sets it when it creates the data,
        /// and both OnFinish and the workflow page build their Studio BFF clients from it.
        /// </summary>
        public IApiClientBuilder ApiClientBuilder { get; internal set; }

        public override void OnFinish()
        {
            var saveDataProviders = new LCSaveDataProvidersBuilder().Build(ApiClientBuilder);
            var telemetryHelper = new TrackTelemetryHelper(_telemetryService);
            // The integrator is built anew on each finish from the project management service, not
            // kept between runs.
            var projectIntegrator = _languageCloudProjectIntegratorBuilder.Build(_projectManagementService);
            var cloudProjectCreator = new CloudProjectCreator(saveDataProviders,
                this,
                new LCProjectWizardStatusNotifier(_eventAggregator, _messageService, _exceptionHandlingService, _uriHelper, _notificationShower), 
                _projectManagementService, 
                projectIntegrator,
                LanguageCloudWizard_ProcessCompleted,
                telemetryHelper,
                ApiClientBuilder, _eventAggregator, _timerWrapperFactory, _studioWindow);
            // OnFinish does not wait on or read back anything from CreateProjectAsync; what
            // happens next is left to the notifier and callback passed above.
            cloudProjectCreator.CreateProjectAsync();
        }

        /// <summary>
        /// Read when OnFinish runs, not at construction, so assigning it any time before finish
        /// takes effect. The presenter points it at a handler that switches to the projects view.
        /// </summary>
        public Action<IProject> LanguageCloudWizard_ProcessCompleted;
    }
}
