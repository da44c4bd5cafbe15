/*
 * Chain link that uploads one local file-based memory into the cloud memory created just before
 * it, using the id the create link left on the shared request. It builds the import request from
 * the file's first language pair and the cloud memory's import settings, streams the file to the
 * import call, and adds the file to the run's telemetry. Failures are logged and rethrown, which
 * ends the chain.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.TranslationMemory;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels;
using Garletor.Desktop.Platform.ChainOfResponsability;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Converters;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.WizardFinish.Handlers
{
	public partial class ImportFileBasedTmHandler : Handler<TranslationMemoriesMigrationRequestData>
	{
		private readonly ILogger _logger;
		private readonly ITranslationBFFService _translationResourcesBFFService;
		private readonly ICloudTmSettings _cloudTmConfiguration;
		private readonly IFileBasedTmSource _fileBasedTmSource;

		public ImportFileBasedTmHandler(ICloudTmSettings cloudTmConfiguration, IFileBasedTmSource fileBasedTmSource,
			ILogger logger, ITranslationBFFService translationResourcesBFFService)
		{
			_logger = logger;
			_translationResourcesBFFService = translationResourcesBFFService;
			_cloudTmConfiguration = cloudTmConfiguration;
			_fileBasedTmSource = fileBasedTmSource;
		}
		
		public override void Handle(TranslationMemoriesMigrationRequestData migrateToCloudRequestData)
		{
			// With nothing to import into or from, the link returns without calling base.Handle,
			// so every link after it is skipped too and the job still reports success.
			if (_fileBasedTmSource == null || _cloudTmConfiguration == null || migrateToCloudRequestData == null || string.IsNullOrEmpty(migrateToCloudRequestData.TranslationMemoryId))
			{
				return;
			}
			
			try
			{
				// Only the first language pair's cultures are sent.
				var languagePair = _fileBasedTmSource.LanguagePairs.FirstOrDefault();
				var importSettings = CreateTmImportSettings();

				// The file name is sent without folders, e.g. C:\TMs\legal.sdltm becomes
				// legal.sdltm, and culture names are lower-cased, e.g. en-US becomes en-us.
				var importTmRequest = new TmImportSettingsRequest
				{
					TmId = migrateToCloudRequestData.TranslationMemoryId,
					FileName = Path.GetFileName(_fileBasedTmSource.FileName),
					Settings = importSettings,
					SourceLanguage = languagePair.SourceCultureName.ToLower(),
					TargetLanguage = languagePair.TargetCultureName.ToLower(),
				};

				// The stream stays open only for the blocking import call and is disposed right
				// after it returns or throws.
				using (var fileStream = GetFileStream(_fileBasedTmSource.FileName))
				{
					var response = _translationResourcesBFFService.ImportTm(importTmRequest, fileStream).ConfigureAwait(false).GetAwaiter().GetResult();
				}

				migrateToCloudRequestData.TelemetryData.AddFileBasedTmSource(_fileBasedTmSource);
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, ex.Message);
				throw;
			}

			base.Handle(migrateToCloudRequestData);
		}

		/// <summary>
		/// The cloud memory's import settings as the cloud page left them: units as plain text or with their tags, and
		/// what becomes of a unit whose target differs from one the memory holds.
		/// </summary>
		private TmImportSettings CreateTmImportSettings()
		{
			var settings = _cloudTmConfiguration.ImportSettings;
			return new TmImportSettings
			{
				ImportAsPlainText = settings?.ImportTusAsPlainText ?? false,
				ExistingTUsUpdateMode = settings?.TargetSegmentsDiffer
			};
		}

		protected virtual FileStream GetFileStream(string fileName)
		{
			return File.OpenRead(_fileBasedTmSource.FileName);
		}
	}
}
