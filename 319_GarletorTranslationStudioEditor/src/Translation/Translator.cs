using System.Threading;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemoryTools;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Telemetry;
using Garletor.TranslationStudio.Editor.TranslationMemory;
using Garletor.TranslationStudio.Editor.Util;

namespace Garletor.TranslationStudio.Editor.Translation
{
	/// <summary>
	/// Looks up the results' segment in the translation search cascade of their provider (the project's memories for
	/// the document's language direction), puts the matches in the results, records the lookup's telemetry and tells
	/// when it has finished.
	/// </summary>
	internal class Translator : ITranslator
	{
		private readonly ITranslationProviderSearchTelemetryService _translationProviderSearchTelemetryService;

		public Translator(IEditorTranslationResults editorTranslationResults,
			ITranslationProviderSearchTelemetryService translationProviderSearchTelemetryService,
			ITelemetryService telemetryService,
			ILoggerFactory loggerFactory,
			IStudioWindow studioWindow)
		{
			EditorTranslationResults = editorTranslationResults;
			_translationProviderSearchTelemetryService = translationProviderSearchTelemetryService;
			Log = loggerFactory.CreateLogger(GetType());
		}

		public event TranslationResultsEventHandler TranslationFinished;

		protected IEditorTranslationResults EditorTranslationResults { get; }

		protected ILogger Log { get; }

		protected string SegmentLogKey => EditorTranslationResults.SearchSegment?.GenerateLogKey();

		/// <summary>
		/// A cancelled request, or results already cancelled, are not looked up and do not finish.
		/// </summary>
		public virtual void EditorTranslate(CancellationToken cancellationToken = default)
		{
			if (cancellationToken.IsCancellationRequested || EditorTranslationResults.TranslationCancelled)
			{
				return;
			}
			Log.LogDebug($"Translate: search the cascade [{SegmentLogKey}]");
			var provider = (EditorTranslationProvider)EditorTranslationResults.EditorTranslationProvider;
			provider.LookUp((EditorTranslationResults)EditorTranslationResults);
			if (EditorTranslationResults.Status == TranslationResultsStatus.Completed)
			{
				SendTelemetryData();
			}
			OnTranslationFinished(EditorTranslationResults);
		}

		/// <summary>
		/// The lookup's telemetry, for each cascade entry it used.
		/// </summary>
		protected void SendTelemetryData()
		{
			var document = EditorTranslationResults.TranslationRequest.Document;
			var segment = EditorTranslationResults.DefaultTokenizedDocumentSourceSegment
				?? TUConverter.BuildLinguaSegment(document.Descriptor.SourceLanguage.CultureInfo, EditorTranslationResults.SearchSegment, false);
			_translationProviderSearchTelemetryService.RecordInteractiveSearchTelemetry(segment, EditorTranslationResults, document.Descriptor);
		}

		protected void OnTranslationFinished(IEditorTranslationResults results)
		{
			TranslationFinished?.Invoke(results);
		}
	}
}
