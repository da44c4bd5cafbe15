namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Handlers
{
	using System;
	using System.Threading;

	using Microsoft.Extensions.Logging;

	using Garletor.ApiClientSdk.StudioTranslationBFF;
	using Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology.Enums;
	using Garletor.ApiClientSdk.StudioTranslationBFF.Models.ResponseModels.Terminology;
	using Garletor.Desktop.Platform.ChainOfResponsability;
	using Garletor.Platform.Interfaces.SystemIO;
	using Garletor.TranslationResourcesApi.TB;

	/// <summary>
	/// Chain step that exports the local termbase's entries to a file in the run's temporary folder, imports the file
	/// into the cloud termbase the previous step created and waits until the cloud has imported it. A termbase whose
	/// provider exports nothing migrates its structure only.
	/// </summary>
	internal class ImportTermbaseContentHandler : Handler<TermbaseMigrationData>
	{
		private static readonly TimeSpan StatusPollInterval = TimeSpan.FromSeconds(2);
		private readonly IPath _pathWrapper;
		private readonly IFile _fileWrapper;
		private readonly ITranslationBFFService _translationResourcesBFFService;
		private readonly ILogger _logger;

		public ImportTermbaseContentHandler(IPath pathWrapper, IFile fileWrapper, ITranslationBFFService translationResourcesBFFService, ILogger logger)
		{
			_pathWrapper = pathWrapper;
			_fileWrapper = fileWrapper;
			_translationResourcesBFFService = translationResourcesBFFService;
			_logger = logger;
		}

		public override void Handle(TermbaseMigrationData termbaseMigrationData)
		{
			var cloudData = termbaseMigrationData.Input;
			if (cloudData.Provider != null)
			{
				try
				{
					var exportFilePath = _pathWrapper.ChangeExtension(termbaseMigrationData.XdtFilePath, ".xml");
					cloudData.Provider.Export(TerminologyExportType.MTF, exportFilePath);

					ImportResponse response;
					using (var exportFile = _fileWrapper.GetFileStream(exportFilePath))
					{
						response = _translationResourcesBFFService.ImportTermbaseContent(exportFile, termbaseMigrationData.CloudTermbaseId, cloudData.Name + ".xml")
							.ConfigureAwait(false).GetAwaiter().GetResult();
					}

					WaitForImport(termbaseMigrationData.CloudTermbaseId, response);
				}
				catch (Exception ex)
				{
					_logger.LogError(ex.ToString());
					throw;
				}
			}

			base.Handle(termbaseMigrationData);
		}

		/// <summary>
		/// Asks the cloud for the import's status until it is no longer waiting or running; an import that failed,
		/// was cancelled or ended in error stops the chain.
		/// </summary>
		private void WaitForImport(string termbaseId, ImportResponse response)
		{
			var import = response?.Import;
			while (import?.Status == ImportStatus.PENDING || import?.Status == ImportStatus.QUEUED || import?.Status == ImportStatus.PROCESSING)
			{
				Thread.Sleep(StatusPollInterval);
				import = _translationResourcesBFFService.GetTermbaseImportStatusAsync(termbaseId, import.Id).ConfigureAwait(false).GetAwaiter().GetResult()?.Import;
			}

			if (import?.Status == ImportStatus.FAILED || import?.Status == ImportStatus.CANCELED || import?.Status == ImportStatus.ERROR)
			{
				throw new InvalidOperationException(string.Format(StringResources.MigrateLocalTbsToCloud_ImportFailed, termbaseId, import.Status));
			}
		}
	}
}
