using System;
using System.IO;
using Microsoft.Extensions.Logging;
using Garletor.Core.Processing.Alignment.GarletorAlignPackage;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemory;

namespace Garletor.TranslationStudio.AlignmentEditor.Jobs
{
	/// <summary>
	/// Job that opens a saved alignment file and registers it as a new alignment session, with the translation memory
	/// the file names when that can be opened; without it the aligned pairs are imported through the advanced import.
	/// </summary>
	internal class OpenAlignmentJobRequest : AlignmentJobRequest
	{
		private readonly IAlignmentEditorService _service;
		private readonly ITranslationProviderService _translationProviderService;
		private readonly ILogger _logger;
		private readonly IExceptionHandlingService _exceptionHandlingService;

		private DesktopEditor.EditorApi.IBilingualDocument Document { get; set; }
		private IAlignmentSession Session { get; set; }

		public OpenAlignmentJobRequest(string filePath, IAlignmentEditorService service, ITranslationProviderService translationProviderService,
			ILogger logger, IExceptionHandlingService exceptionHandlingService)
			: base(Path.GetFileName(filePath), true)
		{
			_filePath = filePath;
			_service = service;
			_translationProviderService = translationProviderService;
			_logger = logger;
			_exceptionHandlingService = exceptionHandlingService;
			_errorTextTemplate = StringResources.AlignmentJobFailedToOpenFile;
		}

		public override void ExecuteJob(IJobExecutionContext context)
		{
			GarletorAlignPackage package = _service.AlignmentService.ImportGarletorAlignPackage(_filePath, null, true, ProgressHandler, MessageReporter);

			Document = AlignmentHelper.CreateBilingualDocument(
				_filePath,
				package.AlignmentSettingsInfo.LeftDocumentLanguage,
				package.AlignmentSettingsInfo.RightDocumentLanguage,
				package.ParagraphUnit);

			Session = new AlignmentSession(package, _filePath, OpenTranslationMemory(package.AlignmentSettingsInfo.TmPath))
			{
				Document = Document,
				AlignmentList = package.Alignments
			};
		}

		/// <summary>
		/// The memory the alignment file names; null when it names none or the memory cannot be opened (that is logged).
		/// </summary>
		private ITranslationMemory OpenTranslationMemory(string tmPath)
		{
			if (string.IsNullOrEmpty(tmPath))
			{
				return null;
			}
			try
			{
				Uri uri = new Uri(tmPath);
				ITranslationProviderFactory factory = TranslationProviderManager.GetTranslationProviderFactory(uri);
				return factory?.CreateTranslationProvider(uri, null, _translationProviderService?.TranslationProviderCredentialStore) as ITranslationMemory;
			}
			catch (Exception exception)
			{
				_logger?.LogWarning(exception, "The translation memory {0} of the alignment {1} could not be opened.", tmPath, _filePath);
				return null;
			}
		}

		public override void AfterJobExecute(IJob job)
		{
			try
			{
				_service.SetDocumentOnSession(Document, Session);
				_service.AddSession(Session);
				_service.ActivateAlignmentSession(Session);
			}
			catch (Exception exception)
			{
				if (_exceptionHandlingService == null)
				{
					throw;
				}
				_exceptionHandlingService.HandleException(exception, string.Format(StringResources.AlignmentJobFailedToOpenFile, _filePath));
			}
		}
	}
}
