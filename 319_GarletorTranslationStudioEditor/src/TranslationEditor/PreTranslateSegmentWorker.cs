using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Translation.Api;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Translation;
using Garletor.TranslationStudio.Editor.Util;
using System.Collections.Generic;
using System.Threading;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	/// <summary>
	/// A worker class to assist in pre-translating segments of a <see cref="ITranslatableDocument"/>
	/// </summary>
	internal class PreTranslateSegmentWorker
	{
		private readonly ITranslatableDocument _document;
		private readonly ITranslationResultsCache _translationResultsCache;
		private readonly List<IPrefetchUnit> _prefetchUnits;
		private readonly ITranslatorFactory _translatorFactory;

		/// <summary>
		/// Constructor of <see cref="PreTranslateSegmentWorker"/> class.
		/// </summary>
		/// <param name="document">
		/// The <see cref="ITranslatableDocument"/> that is used to obtain and generate different types of TM translation requests.
		/// </param>
		/// <param name="prefetchUnits">
		/// The list of <see cref="IPrefetchUnit"/> that needs to be pre-translated.
		/// </param>
		/// <param name="translationResultsCache">
		/// A <see cref="ITranslationResultsCache"/> in which to cache the pre-translation results.
		/// </param>
		public PreTranslateSegmentWorker(ITranslatableDocument document, List<IPrefetchUnit> prefetchUnits, ITranslationResultsCache translationResultsCache, ITranslatorFactory translatorFactory)
		{
			_translatorFactory = translatorFactory;
			_document = document;
			_translationResultsCache = translationResultsCache;
			_prefetchUnits = prefetchUnits;
		}

		/// <summary>
		/// Pre-translates the segments in the list (This list has been passed in by the controller implementing IDocumentPretranslate)
		/// </summary>
		/// <param name="token">
		/// A <see cref="CancellationToken"/> that can be used to cancel pre-translation.
		/// Pre-translation is typically cancelled when the user proactively cancels it via the UI or if the number
		/// of results exceeds a user specified value.
		/// </param>
		public void Translate(CancellationToken token = default(CancellationToken))
		{
			foreach (var prefetchUnit in _prefetchUnits)
			{
				// Cancellation is checked only between units; a translation already in progress
				// sees the token through EditorTranslate.
				if (token.IsCancellationRequested)
				{
					// Break out of pre-translation
					return;
				}

				// The key comes from the segment content, so units whose segments produce the same
				// key are translated only once.
				string cacheKey = prefetchUnit.Segment.Segment.GenerateCacheKey();

				// If the cache already contains the results of the pre-translation for this key, then skip.
				if (_translationResultsCache.Get(cacheKey) == null)
				{
					// Settings are read again for each unit, so context depth follows the current
					// TM settings.
					TranslationMemorySettings settings = _document.Descriptor.Settings.GetSettingsGroup<TranslationMemorySettings>();
					ITranslationRequest request = _document.GenerateTranslationRequest(prefetchUnit.Segment, settings.MaximumContextSegments);

					var results = new TranslationMemory.EditorTranslationResults((TranslationMemory.EditorTranslationProvider)_document.EditorTranslationProvider, request);
					var unit = new PrefetchResultsUnit(request.DocumentSegments.Source.ToString());

					var translator = _translatorFactory.GetTranslator(results, prefetchUnit.SourceTextMapper, unit);
					translator.EditorTranslate(token);

					var hasResults = results.HasResults;
					// Only complete runs with results are cached. A cancelled or partial unit is
					// left out of the cache so that a later pass translates it again.
					if (unit.IsTranslationCompleted && hasResults)
					{
						// Don't cache if it was cancelled or had no results.
						_translationResultsCache.Add(cacheKey, unit);
					}

					// The first uncached unit that has no results ends the whole pass, and the
					// units after it are not pre-translated. Units skipped because they were
					// already cached never trigger this.
					if (!hasResults)
					{
						return;
					}
				}
			}
		}
	}
}
