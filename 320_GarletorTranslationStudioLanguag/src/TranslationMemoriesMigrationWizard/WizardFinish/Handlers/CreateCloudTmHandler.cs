/*
 * One link in the migration chain: it creates one cloud translation memory from its settings and
 * records the new memory's id on the shared request. The import links after it read that id to
 * know which memory receives their files.
 */
using System;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.Desktop.Platform.ChainOfResponsability;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Converters;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.WizardFinish.Handlers
{
	public class CreateCloudTmHandler : Handler<TranslationMemoriesMigrationRequestData>
	{
		private readonly ILogger _logger;
		private readonly ITranslationBFFService _translationResourcesBFFService;
		private readonly ICloudTmSettings _cloudTmConfiguration;

		public CreateCloudTmHandler(ICloudTmSettings cloudTmConfiguration, ILogger logger,
			ITranslationBFFService translationResourcesBFFService)
		{
			_logger = logger;
			_translationResourcesBFFService = translationResourcesBFFService;
			_cloudTmConfiguration = cloudTmConfiguration;
		}

		public override void Handle(TranslationMemoriesMigrationRequestData migrateToCloudRequestData)
		{
			var translationMemoryModel = ModelConverter.ToTranslationMemory(_cloudTmConfiguration);
			try
			{
				// Blocks on the call; GetAwaiter().GetResult() rethrows the call's own exception
				// rather than an AggregateException. The id replaces whatever the previous create
				// link stored.
				migrateToCloudRequestData.TranslationMemoryId = _translationResourcesBFFService.CreateTm(translationMemoryModel).ConfigureAwait(false).GetAwaiter()
					.GetResult();
				migrateToCloudRequestData.TelemetryData.CloudTranslationMemoriesCreated++;
			}
			catch (Exception ex)
			{
				// Logged and rethrown, so base.Handle is skipped and no later link runs; the job's
				// catch turns this into a failed result.
				_logger.LogError(ex, ex.Message);
				throw;
			}

			base.Handle(migrateToCloudRequestData);
		}
	}
}
