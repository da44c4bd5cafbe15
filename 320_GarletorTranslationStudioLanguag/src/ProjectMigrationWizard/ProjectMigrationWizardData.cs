/*
 * Holds the selections made in the project migration wizard and, when the wizard finishes, starts
 * saving the project to the cloud. OnFinish resolves loggers, platform services and API clients,
 * then builds a SaveToCloudJob and a SaveToCloudOperation that both receive this object. It wraps
 * the operation in a telemetry decorator and then a notifier decorator, and starts the outermost
 * one. Project, ApiClientBuilder, DueDateTime and ProjectName must be set before OnFinish, because
 * it reads them directly.
 */
using System;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.Package;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Models.PricingModel;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Wizard;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Implementation.LanguageCloud;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.Telemetry;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow.Model;
using Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.SaveData;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure;
using Garletor.TranslationStudio.LanguageCloud.Synchronization;
using Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.SaveData.SaveToCloudOperationDecorators;
using System.Xml;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard
{
    /// <summary>
    /// The same instance is passed to the job, the operation and both decorators, so the selections
    /// set on these properties are what the save reads.
    /// </summary>
    public class ProjectMigrationWizardData : AbstractWizardData, IProjectMigrationWizardData
    {
        public IProject Project { get; set; }
        public Location SelectedLocation { get; set; }
        public string ProjectName { get; set; }
        public DateTime? DueDateTime { get; set; }
        public TranslationEngine SelectedTranslationEngine { get; set; }
        public PricingModel SelectedPricingModel { get; set; }
        public ProjectWorkflow SelectedWorkflow { get; set; }
        public Entitlements Entitlements { get; set; }
        public string TempPath { get; set; }
        public ProjectTemplateModel SelectedProjectTemplate { get; set; }
        /// <summary>
        /// Only this assembly can set it; OnFinish builds both the StudioBFF and the package
        /// clients from it, so it must be non-null when the wizard finishes.
        /// </summary>
        public IApiClientBuilder ApiClientBuilder { get; internal set; }

        public override void OnFinish()
        {
            var loggerFactory = StudioPluginManager.Resolve<ILoggerFactory>();

            var jobService = GlobalServices.JobService;
            var bcmConverter = new BcmConverter(new DirectoryWrapper(), loggerFactory);
            var fileWrapper = new FileWrapper();
            var eventAggregator = GlobalServices.Context.GetService<IEventAggregator>();
            var messageService = GlobalServices.MessageService;
            var saveToCloudLogger = loggerFactory.CreateLogger<SaveToCloudOperation>();

            var uriService = StudioPluginManager.Resolve<ILanguageCloudService>();
            // The StudioBFF client is bound to the project's account and given a one-hour timeout,
            // whereas the package client below uses the builder's defaults.
            var studioBffService = ApiClientBuilder
                .CreateConfigurator()
                .WithMultiTenant(Project.AccountId)
                .WithTimeout(TimeSpan.FromHours(1))
                .GetClient<IStudioBFFService, StudioBFFService>();

            var packageService = ApiClientBuilder.BuildDefault<IPackageService, PackageService>();
            var notificationShower = StudioPluginManager.Resolve<INotificationShower>();

            var projectManagementService = StudioPlatform.Studio.ActiveWindow.ServiceContext.GetService<IProjectManagementService>();

            var telemetryService = new ProjectWizardTelemetryService(
                StudioPluginManager.Resolve<ITelemetryService>(),
                loggerFactory.CreateLogger<ProjectWizardTelemetryService>());

            var languageCloudUriHelper = StudioPluginManager.Resolve<ILanguageCloudUriHelper>();
            // The ID replacer gets its own new XmlDocument and shares the save-to-cloud logger.
            var xmlIdsUpdater = new XmlProjectIdsReplacer(new XmlDocument(), saveToCloudLogger);
            var directoryWrapper = new DirectoryWrapper();
            var zipper = new ZipCompress();
            var userSettingsService = GlobalServices.UserSettingsService;
            var settingsNotifier = StudioPluginManager.Resolve<ISettingsNotifier>();
            var settingsMapperFactory = new SettingsMapperFactory(uriService, loggerFactory, settingsNotifier);
            var languageCloudProjectSettingsConverter = new LanguageCloudProjectSettingsConverter(settingsMapperFactory);            
            // The job receives this wizard data plus every collaborator created above; the active
            // window is read again here instead of reusing a stored reference.
            var saveToCloudJob = new SaveToCloudJob(this, bcmConverter, fileWrapper, directoryWrapper, zipper, saveToCloudLogger, studioBffService, packageService, uriService, xmlIdsUpdater, eventAggregator, StudioPlatform.Studio.ActiveWindow, userSettingsService, languageCloudProjectSettingsConverter);
            // The operation wraps the job and runs it through the job service, and gets its own
            // logger instance for SaveToCloudOperation.
            var saveToCloudOperation = new SaveToCloudOperation(this, jobService, projectManagementService, saveToCloudJob, eventAggregator, loggerFactory.CreateLogger<SaveToCloudOperation>());

            // An imported project is reported with the package-saved message; any other project
            // gets the imported-from-cloud message. The chosen string is handed to the notifier
            // decorator.
            var createSuccessMessage = Project.IsImported
                ? StringResources.Project_PackageSavedToCloud
                : StringResources.Project_ImportedFromLanguageCloud;
            // DueDateTime.Value throws InvalidOperationException if no due date was chosen, so a
            // due date is a precondition of finishing.
            SaveToCloudOperationTelemetryDecorator saveOperationTelemetryLogger = new SaveToCloudOperationTelemetryDecorator(saveToCloudOperation, telemetryService, DueDateTime.Value, this);
            SaveToCloudOperationNotifierDecorator saveOperationNotifierDecorator = new SaveToCloudOperationNotifierDecorator(saveOperationTelemetryLogger, notificationShower, eventAggregator, messageService, GlobalServices.ExceptionHandlingService, languageCloudUriHelper, this, ProjectName, createSuccessMessage, Project.Guid);
            // The notifier decorator wraps the telemetry decorator, which wraps the operation;
            // starting the notifier is what starts the whole chain.
            saveOperationNotifierDecorator.StartOperation();
        }
    }
}
