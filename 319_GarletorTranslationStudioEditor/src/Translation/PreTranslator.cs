using System.Threading;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Telemetry;

namespace Garletor.TranslationStudio.Editor.Translation
{
	/// <summary>
	/// Looks a segment up ahead of time (pre-translation: PreTranslateSegmentWorker) and keeps what it found in the
	/// prefetch unit, which the pre-translation caches when the lookup completed with results. The source text
	/// mapper is the pre-translation's map of the segment's plain text; the lookup reads the segment itself.
	/// </summary>
	internal class PreTranslator : Translator
	{
		private readonly IPrefetchResultsUnit _prefetchResultUnit;

		public PreTranslator(IEditorTranslationResults editorTranslationResults,
			PlainTextMapper sourceTextMapper,
			IPrefetchResultsUnit prefetchResultUnit,
			ITranslationProviderSearchTelemetryService translationProviderSearchTelemetryService,
			ITelemetryService telemetryService,
			ILoggerFactory loggerFactory,
			IStudioWindow studioWindow)
			: base(editorTranslationResults, translationProviderSearchTelemetryService, telemetryService, loggerFactory, studioWindow)
		{
			_prefetchResultUnit = prefetchResultUnit;
		}

		public override void EditorTranslate(CancellationToken cancellationToken = default)
		{
			base.EditorTranslate(cancellationToken);
			if (_prefetchResultUnit == null || EditorTranslationResults.Status != TranslationResultsStatus.Completed)
			{
				return;
			}
			_prefetchResultUnit.LookupResults = EditorTranslationResults.LookupResults;
			_prefetchResultUnit.CascadeMessages.AddRange(EditorTranslationResults.CascadeMessages);
			_prefetchResultUnit.IsTranslationCompleted = true;
		}
	}
}
