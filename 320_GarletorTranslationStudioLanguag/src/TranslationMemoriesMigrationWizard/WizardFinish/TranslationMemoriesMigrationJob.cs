/*
 * Background job that runs the migration chain once and reports its outcome through the job
 * finished event. Exceptions from building or running the chain are caught and reported as a
 * failed result. A single request object is shared by all links, so telemetry accumulates across
 * them and the last created memory id is available to the import links that follow.
 */
using System;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.Desktop.Platform.ChainOfResponsability;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Telemetry;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.WizardFinish
{
	public class TranslationMemoriesMigrationJob : AbstractJobRequest
	{
		private readonly ITranslationMemoryMigrationWizardData _tmMigrationWizardData;
		private readonly ILogger _logger;
		private readonly ITranslationBFFService _translationResourcesBFFService;

		public TranslationMemoriesMigrationJob(
			ITranslationMemoryMigrationWizardData tmMigrationWizardData,
			ILogger logger,
			ITranslationBFFService translationResourcesBFFService)
			: base(StringResources.MigrateLocalTmsToCloud)
		{
			_tmMigrationWizardData = tmMigrationWizardData;
			_logger = logger;
			_translationResourcesBFFService = translationResourcesBFFService;
		}

		public override void Execute(IJobExecutionContext context)
		{
			var migrateToCloudRequestData = new TranslationMemoriesMigrationRequestData();
			// Copied into telemetry before the chain runs; it is reported only on success,
			// together with the rest of the telemetry data.
			migrateToCloudRequestData.TelemetryData.CloudTmConfigurationMode =
				_tmMigrationWizardData.TranslationMemoryMigration.CloudTmCreationMode;
			try
			{
				var handler = TranslationMemoriesMigrationHandlerBuilder.CreateHandler(
					_tmMigrationWizardData, _logger, _translationResourcesBFFService);

				handler.Handle(migrateToCloudRequestData);
			}
			catch (Exception ex)
			{
				// Any exception from any link ends the run here: it is wrapped with a fixed
				// message and returned as a failed result, and the success event below is not
				// raised.
				RaiseJobFinishedEvent(new JobResultEventArgs
				{
					isJobFinishedWithoutErrors = false,
					JobExceptionDetails = new TranslationMemoriesMigrationException("Migrate Local TMs to Cloud Failed", ex)
				});

				return;
			}

			RaiseJobFinishedEvent(new JobResultEventArgs
			{
				isJobFinishedWithoutErrors = true,
				ReturnedData = new TranslationMemoriesMigrationReturnedData
				{
					TelemetryData = migrateToCloudRequestData.TelemetryData,
				}
			});
		}
	}
}
