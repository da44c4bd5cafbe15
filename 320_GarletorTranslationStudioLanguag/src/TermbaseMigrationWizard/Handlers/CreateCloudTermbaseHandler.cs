/*
 * Creates one cloud termbase from a local termbase's settings, as a step in a handler chain over
 * TermbaseMigrationData. Handle builds the create request from the input, uploads the XDT file
 * found at XdtFilePath, which GenerateXdtFilesHandler writes, and stores the returned id in
 * CloudTermbaseId before passing the data on.
 */
namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Handlers
{
	using System;

	using Microsoft.Extensions.Logging;

	using Garletor.ApiClientSdk.StudioTranslationBFF;
	using Garletor.ApiClientSdk.StudioTranslationBFF.RequestModels;
	using Garletor.Desktop.Platform.ChainOfResponsability;
	using Garletor.Platform.Interfaces.SystemIO;

	internal class CreateCloudTermbaseHandler : Handler<TermbaseMigrationData>
	{
		private readonly IFile _fileWrapper;
		private readonly ITranslationBFFService _translationResourcesBFFService;
		private readonly ILogger _logger;

		public CreateCloudTermbaseHandler(IFile fileWrapper, ITranslationBFFService translationResourcesBFFService, ILogger logger)
		{
			_fileWrapper = fileWrapper;
			_translationResourcesBFFService = translationResourcesBFFService;
			_logger = logger;
		}

		public override void Handle(TermbaseMigrationData termbaseMigrationData)
		{
			var cloudData = termbaseMigrationData.Input;

			try
			{
				var request = new CreateTermbaseRequest
				{
					Name = cloudData.Name,
					Location = cloudData.LocationId,
					Description = cloudData.Description,
					Copyright = cloudData.Copyright,
					Languages = cloudData.Languages
				};

				// GetResult blocks until the upload ends, so the stream stays open for the whole
				// call and is disposed only afterwards.
				using (var xdtFile = _fileWrapper.GetFileStream(termbaseMigrationData.XdtFilePath))
				{
					// The upload is named from Name, not from the local file, so a termbase named
					// Medical is sent as Medical.xdt.
					var response = _translationResourcesBFFService.CreateTermbase(request, xdtFile, cloudData.Name + ".xdt").ConfigureAwait(false).GetAwaiter()
					                                              .GetResult();
					termbaseMigrationData.CloudTermbaseId = response.TermbaseId;
				}
			}
			catch (Exception ex)
			{
				_logger.LogError(ex.ToString());
				// Rethrowing skips base.Handle, so no later handler runs once the cloud call
				// fails.
				throw;
			}

			base.Handle(termbaseMigrationData);
		}
	}
}
