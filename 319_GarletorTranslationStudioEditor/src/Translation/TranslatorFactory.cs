using Microsoft.Extensions.Logging;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Telemetry;

namespace Garletor.TranslationStudio.Editor.Translation
{
	/// <summary>
	/// Chooses which translator runs a segment search: a prefetch-aware one when a source text
	/// mapper is given, a cache-reading one when a results cache was supplied, otherwise the plain
	/// live-search translator.
	/// </summary>
	internal class TranslatorFactory : ITranslatorFactory
	{
		// The cache-reading translator (TranslatorWithCache) is of another results design (README): it and the cache
		// it reads stand under OTHER_API_VERSION.
#if OTHER_API_VERSION
		private readonly ITranslationResultsCache _translationResultsCache;
#endif
		private readonly ITelemetryService _telemetryService;
		private readonly IStudioWindow _studioWindow;
		private readonly ILoggerFactory _loggerFactory;

		/// <summary>
		/// Leaves the results cache null, so every translator built by this instance performs a
		/// live search.
		/// </summary>
		public TranslatorFactory(ITelemetryService telemetryService, IStudioWindow studioWindow, ILoggerFactory loggerFactory)
		{
			this._telemetryService = telemetryService;
			this._studioWindow = studioWindow;
			this._loggerFactory = loggerFactory;
		}

#if OTHER_API_VERSION
		public TranslatorFactory(ITranslationResultsCache cache, ITelemetryService telemetryService, IStudioWindow studioWindow, ILoggerFactory loggerFactory)
			: this(telemetryService, studioWindow, loggerFactory)
		{
			this._translationResultsCache = cache;
		}
#endif

		public ITranslator GetTranslator(IEditorTranslationResults editorTranslationResults)
		{
#if OTHER_API_VERSION
			// A null cache is the signal for live search; the cache-reading translator is built
			// only when one was injected.
			if (_translationResultsCache != null)
			{
				var translatorLogger = _loggerFactory.CreateLogger<TranslatorWithCache>();
				return new TranslatorWithCache(editorTranslationResults, _translationResultsCache,
					new TranslationProviderSearchTelemetryService(this._telemetryService,translatorLogger), this._telemetryService, _loggerFactory, _studioWindow);
			}
#endif
			var log = _loggerFactory.CreateLogger<Translator>();
			return new Translator(editorTranslationResults, 
						new TranslationProviderSearchTelemetryService(this._telemetryService, log), 
						this._telemetryService, _loggerFactory, _studioWindow);
		}

		public ITranslator GetTranslator(IEditorTranslationResults editorTranslationResults, PlainTextMapper sourceTextMapper, IPrefetchResultsUnit prefetchResultUnit)
		{
			// The mapper decides the branch; the prefetch unit alone does not, so a unit passed
			// with a null mapper is dropped here.
			if (sourceTextMapper != null)
			{
				var log = _loggerFactory.CreateLogger<PreTranslator>();
				return new PreTranslator(editorTranslationResults, sourceTextMapper, prefetchResultUnit,
					new TranslationProviderSearchTelemetryService(this._telemetryService,log),
					this._telemetryService, _loggerFactory, _studioWindow);
			}
			// Falls back to the cache or live-search choice above.
			return GetTranslator(editorTranslationResults);
		}
	}
}
