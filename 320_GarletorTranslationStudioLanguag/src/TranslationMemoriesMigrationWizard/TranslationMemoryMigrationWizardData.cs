/*
 * Holds the services and the migration model that the wizard's pages share, and starts the
 * migration when the wizard finishes. OnFinish builds a translation API client with a two-hour
 * timeout and wraps a TranslationMemoriesMigrationJob in an operation that schedules it through
 * JobService. It then wraps that operation in a telemetry decorator and a notification decorator,
 * and starts the outermost one. StartOperation therefore runs the notifier first, then telemetry,
 * then scheduling, and the job's finished event travels back out to both decorators. The
 * TranslationMemoryMigration model is created once here, and the job later reads it to decide
 * which cloud memories to create and which files to import.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Converters;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Model;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Telemetry;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.WizardFinish;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.WizardFinish.OperationDecorators;
using Garletor.TranslationStudio.LanguageCloud.Common.ViewModels;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard
{
	public class TranslationMemoryMigrationWizardData : Desktop.Platform.Wizard.AbstractWizardData, ITranslationMemoryMigrationWizardData
	{
		/// <summary>
		/// Sets the timeout of the client that every migration handler uses for its create and
		/// import calls.
		/// </summary>
		private const int ImportTimeoutInHours = 2;
		private readonly ILanguageCloudUriHelper _uriHelper;
		private readonly INotificationShower _notificationShower;

		public TranslationMemoryMigrationWizardData(ILogger logger,
			Desktop.Platform.Services.IJobService jobService,
			IExceptionHandlingService exceptionHandlingService,
			IEventAggregator eventAggregator,
			ITranslationMemoriesMigrationTelemetryService migrateTmsToCloudTelemetryService,
			IApiClientBuilder apiClientBuilder,
			IProcessStarter processStarter,
			IPath pathWrapper,
			IDirectory directoryWrapper,
			ILanguageCloudUriHelper uriHelper,
			INotificationShower notificationShower)
		{
			Logger = logger;
			JobService = jobService;
			ExceptionHandlingService = exceptionHandlingService;
			EventAggregator = eventAggregator;
			MigrateTmsToCloudTelemetryService = migrateTmsToCloudTelemetryService;
			ApiClientBuilder = apiClientBuilder;
			ProcessStarter = processStarter;
			PathWrapper = pathWrapper;
			DirectoryWrapper = directoryWrapper;
			_uriHelper = uriHelper;
			_notificationShower = notificationShower;

			// Made once and exposed get-only, so the pages and the finishing job all work on this
			// same instance.
			TranslationMemoryMigration = new TranslationMemoryMigration();
		}

		public Tuple<ObservableCollection<Location>, FoldersModelResponse> Locations { get; set; }
		public List<Common.ViewModels.FieldTemplate> FieldTemplates { get; set; }
		public List<Common.ViewModels.LanguageProcessingRule> Rules { get; set; }

		public ITranslationMemoryMigration TranslationMemoryMigration { get; }
		public IJobService JobService { get; }
		public IExceptionHandlingService ExceptionHandlingService { get; }
		public IEventAggregator EventAggregator { get; }
		public ITranslationMemoriesMigrationTelemetryService MigrateTmsToCloudTelemetryService { get; }
		public IApiClientBuilder ApiClientBuilder { get; }
		public IProcessStarter ProcessStarter { get; }
		public IPath PathWrapper { get; }
		public IDirectory DirectoryWrapper { get; }
		public ILogger Logger { get; }

		/// <summary>
		/// The order of wrapping decides the order at start: the notifier shows its started notice
		/// first, then the telemetry decorator starts its stopwatch, then the job is scheduled. The
		/// method returns once the operation is started, and the outcome is reported only through
		/// the finished event that the decorators handle.
		/// </summary>
		public override void OnFinish()
		{
			var apiClient = ApiClientBuilder.CreateConfigurator()
				.WithTimeout(TimeSpan.FromHours(ImportTimeoutInHours))
				.GetClient<ITranslationBFFService, TranslationBFFService>();

			var tmsMigrationOperation = new TranslationMemoriesMigrationJob(this, Logger, apiClient);
			var jobMigrationOperation = new TranslationMemoriesMigrationOperation(JobService, tmsMigrationOperation);
			var migrationTelemetryOperartion =
				new MigrateTmsToCloudOperationTelemetryDecorator(jobMigrationOperation,
					MigrateTmsToCloudTelemetryService);
			var migrateOperation = new TranslationMemoriesMigrationNotifierDecorator(migrationTelemetryOperartion,
				_notificationShower, EventAggregator, ExceptionHandlingService, _uriHelper, ProcessStarter);
			migrateOperation.StartOperation();
		}
	}
}
