using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.LanguagePlatform.TranslationMemoryTools;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Messages;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Garletor.TranslationStudio.Editor.Util;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
	/// <summary>
	/// The translation provider of one translatable document: the project's cascade of translation memories and
	/// providers for the document's language direction (as the project API builds it for its tasks), which looks up
	/// a segment's matches, searches the memories' concordance and adds confirmed translations to them. Each cascade
	/// leaves out the entries whose normal search, concordance search or update is switched off.
	/// </summary>
	internal class EditorTranslationProvider : IEditorTranslationProvider
	{
		private readonly ITranslatableDocument _document;
		private readonly ConcordanceSearchHistory _concordanceSearchHistory;
		private readonly IInteractiveTmUpdateImportSettingsBuilder _importSettingsBuilder;
		private readonly IEditorPreferences _editorPreferences;
		private ProjectCascade _translationSearchCascade;
		private ProjectCascade _concordanceSearchCascade;
		private ProjectCascade _updateCascade;
		private ProjectCascade _unfilteredUnsortedCascade;

		public EditorTranslationProvider(ITranslatableDocument document, IInteractiveTmUpdateImportSettingsBuilder importSettingsBuilder, IEditorPreferences editorPreferences)
		{
			_document = document;
			_importSettingsBuilder = importSettingsBuilder;
			_editorPreferences = editorPreferences;
			_concordanceSearchHistory = new ConcordanceSearchHistory(this);
		}

		public event PropertyChangedEventHandler PropertyChanged;
		public event TranslationResultsEventHandler TranslationStarted;
		public event TranslationResultsEventHandler TranslationFinished;
		public event ConcordanceSearchEventHandler ConcordanceSearchStarted;
		public event ConcordanceSearchEventHandler ConcordanceSearchFinished;
		public event EventHandler CascadesChanged;

		public ITranslatableDocument Document => _document;

		public LanguagePair LanguageDirection => new LanguagePair(_document.Descriptor.SourceLanguage.CultureInfo,
			_document.Descriptor.TargetLanguage.IsSupported ? _document.Descriptor.TargetLanguage.CultureInfo : null);

		public IConcordanceSearchHistory ConcordanceSearchHistory => _concordanceSearchHistory;

		public ProjectCascade TranslationSearchCascade => _translationSearchCascade ?? (_translationSearchCascade = CreateCascade(entry => !entry.ProjectCascadeEntryItem.PerformNormalSearch, false));

		public ProjectCascade ConcordanceSearchCascade => _concordanceSearchCascade ?? (_concordanceSearchCascade = CreateCascade(entry => !entry.ProjectCascadeEntryItem.PerformConcordanceSearch, false));

		public ProjectCascade UpdateCascade => _updateCascade ?? (_updateCascade = CreateCascade(entry => !entry.ProjectCascadeEntryItem.PerformUpdate, false));

		public ProjectCascade UnfilteredUnsortedCascade => _unfilteredUnsortedCascade ?? (_unfilteredUnsortedCascade = CreateCascade(null, false));

		private ProjectCascade CreateCascade(ProjectCascadeEntryDataFilterFunction filter, bool refreshCache)
		{
			return LanguageDirectionHelper.CreateCascade(_document.Descriptor.Project.GetLanguageDirection(_document.Descriptor.TargetLanguage), filter, null, true, refreshCache);
		}

		public bool HasCascades => UnfilteredUnsortedCascade.CascadeEntries.Count > 0;

		public bool CanTranslate => TranslationSearchCascade.CascadeEntries.Any(entry => entry.TranslationProviderLanguageDirection.TranslationProvider.SupportsTranslation);

		public bool CanConcordanceSearchSource => ConcordanceSearchCascade.CascadeEntries.Any(entry => entry.TranslationProviderLanguageDirection.TranslationProvider.SupportsSourceConcordanceSearch);

		public bool CanConcordanceSearchTarget => ConcordanceSearchCascade.CascadeEntries.Any(entry => entry.TranslationProviderLanguageDirection.TranslationProvider.SupportsTargetConcordanceSearch);

		public bool CanUpdate => UpdateCascade.CascadeEntries.Any(entry => entry.TranslationProviderLanguageDirection.TranslationProvider.SupportsUpdate);

		private TranslationMemorySettings TranslationMemorySettings => _document.Descriptor.Settings.GetSettingsGroup<TranslationMemorySettings>();

		public ITranslationResults Translate(ITranslationRequest request)
		{
			return Translate(request, null);
		}

		/// <summary>
		/// Looks up the request's source segment in the translation search cascade; for a confirmed segment the
		/// machine translation providers are left out unless the user's automation settings have them looked up. Where
		/// they are looked up, the results looked up ahead for the segment (the document's cache, whole cascade) are
		/// taken instead while its source is the same. A translator the factory gives (the translate action's) looks it
		/// up instead and reports when it has finished.
		/// </summary>
		public IEditorTranslationResults Translate(ITranslationRequest request, ITranslatorFactory translatorFactory)
		{
			var results = new EditorTranslationResults(this, request);
			TranslationStarted?.Invoke(results);
			var translator = translatorFactory?.GetTranslator(results);
			if (translator != null)
			{
				translator.TranslationFinished += finished => TranslationFinished?.Invoke(finished);
				translator.EditorTranslate();
				return results;
			}
			var machineTranslation = !request.DocumentSegments.Target.HasSegmentConfirmedStatus()
				|| _editorPreferences?.AutomationUserSettings.AutoMtLookupOnConfirmedSegments != false;
			var prefetched = machineTranslation ? _document.TranslationsCache?.Get(request.DocumentSegments.Source.GenerateCacheKey()) : null;
			if (prefetched?.SourceSegmentValue == request.DocumentSegments.Source.ToString())
			{
				results.SetLookupResults(prefetched.LookupResults.SourceSegment, prefetched.LookupResults, prefetched.CascadeMessages);
			}
			else
			{
				LookUp(results, machineTranslation);
			}
			TranslationFinished?.Invoke(results);
			return results;
		}

		/// <summary>
		/// Looks up the results' source segment in the translation search cascade (without its machine translation
		/// providers when asked) and puts its matches (or the failure) in the results.
		/// </summary>
		internal void LookUp(EditorTranslationResults results, bool machineTranslation = true)
		{
			var cascade = machineTranslation ? TranslationSearchCascade : new ProjectCascade(TranslationSearchCascade.CascadeEntries
				.Where(entry => entry.TranslationProviderLanguageDirection.TranslationProvider.TranslationMethod != Garletor.LanguagePlatform.TranslationMethod.MachineTranslation),
				TranslationSearchCascade.StopSearchingWhenResultsFound, TranslationSearchCascade.BestMatchesOnly, TranslationSearchCascade.SourceLanguage, TranslationSearchCascade.TargetLanguage);
			var request = results.TranslationRequest;
			try
			{
				var translationUnit = TUConverter.BuildLinguaTranslationUnit(LanguageDirection, request.DocumentSegments,
					request.DocumentSegments.Source.ParentParagraphUnit?.Properties, false, false, true);
				var lookupResults = cascade.SearchTranslationUnitsMasked(TranslationMemorySettings.CreateTranslationSearchSettings(),
					new[] { translationUnit }, null, out var messages)[0];
				// Each match keeps the index of its entry in the whole cascade.
				foreach (var result in lookupResults?.Results ?? new List<SearchResult>())
				{
					result.CascadeEntryIndex = TranslationSearchCascade.CascadeEntries.IndexOf(cascade.CascadeEntries[result.CascadeEntryIndex]);
				}
				results.SetLookupResults(translationUnit.SourceSegment, lookupResults, messages);
			}
			catch (Exception exception)
			{
				results.Fail(exception);
			}
		}

		public IConcordanceSearchResults ConcordanceSearch(string searchText, ConcordanceSearchMode mode)
		{
			return ConcordanceSearch(new ConcordanceSearchResults(this, searchText, null, mode));
		}

		public IConcordanceSearchResults ConcordanceSearch(ISegment segment, ConcordanceSearchMode mode)
		{
			return ConcordanceSearch(new ConcordanceSearchResults(this, null, segment, mode));
		}

		/// <summary>
		/// Searches the concordance cascade's memories, in their source or target, for the text (or the segment),
		/// with the project's concordance minimum score and maximum results; the results go first in the history.
		/// </summary>
		private IConcordanceSearchResults ConcordanceSearch(ConcordanceSearchResults results)
		{
			ConcordanceSearchStarted?.Invoke(results);
			var settings = new SearchSettings
			{
				Mode = results.Mode == ConcordanceSearchMode.Target ? SearchMode.TargetConcordanceSearch : SearchMode.ConcordanceSearch,
				MinScore = TranslationMemorySettings.ConcordanceMinimumMatchValue.Value,
				MaxResults = TranslationMemorySettings.ConcordanceMaximumResults.Value
			};
			IEnumerable<CascadeMessage> messages;
			results.LookupResults = results.IsSegmentSearch
				? ConcordanceSearchCascade.SearchSegment(settings, TUConverter.BuildLinguaSegment(
					results.Mode == ConcordanceSearchMode.Target ? LanguageDirection.TargetCulture : LanguageDirection.SourceCulture, results.SearchSegment, false), out messages)
				: ConcordanceSearchCascade.SearchText(settings, results.SearchText, out messages);
			results.CascadeMessages = messages;
			_concordanceSearchHistory.InsertConcordanceSearchResults(results);
			ConcordanceSearchFinished?.Invoke(results);
			return results;
		}

		public ITranslationUpdate Update(ITranslationUpdateRequest request)
		{
			return new TranslationUpdate(this, request);
		}

		/// <summary>
		/// Builds the cascades again from the project's settings, as they are now.
		/// </summary>
		public void Validate()
		{
			_translationSearchCascade = CreateCascade(entry => !entry.ProjectCascadeEntryItem.PerformNormalSearch, true);
			_concordanceSearchCascade = CreateCascade(entry => !entry.ProjectCascadeEntryItem.PerformConcordanceSearch, true);
			_updateCascade = CreateCascade(entry => !entry.ProjectCascadeEntryItem.PerformUpdate, true);
			_unfilteredUnsortedCascade = CreateCascade(null, true);
			CascadesChanged?.Invoke(this, EventArgs.Empty);
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(HasCascades)));
		}

		public void ResetTranslationMemories()
		{
			Validate();
		}

		public string GetTranslationProviderNames(TranslationProviderNamesFormat format)
		{
			return (format == TranslationProviderNamesFormat.ConcordanceSearch ? ConcordanceSearchCascade : TranslationSearchCascade).GetTranslationProviderNames();
		}

		public void Dispose()
		{
			_concordanceSearchHistory.Clear();
		}

		/// <summary>
		/// Adds the request's translations to the memories of the update cascade, as new units or over the units of
		/// the same source (<see cref="InteractiveTmUpdateImportSettingsBuilder"/>), and keeps each segment's import
		/// result.
		/// </summary>
		private class TranslationUpdate : ITranslationUpdate
		{
			private readonly EditorTranslationProvider _provider;
			private readonly ITranslationUpdateRequest _request;
			private readonly List<CascadeMessage> _messages = new List<CascadeMessage>();

			public TranslationUpdate(EditorTranslationProvider provider, ITranslationUpdateRequest request)
			{
				_provider = provider;
				_request = request;
			}

			public IEnumerable<CascadeMessage> CascadeMessages => _messages;

			public void Start()
			{
				// The import settings of an interactive update (how an existing unit is updated, which confirmation
				// levels go in), from the project's update task settings or the editor's defaults.
				var settings = _provider._importSettingsBuilder.BuildImportSettings(_request, _provider.TranslationMemorySettings);
				var documentProperties = _request.TranslatableDocument.NativeBilingualDocument?.DocumentProperties;
				foreach (var segment in _request.DocumentSegments)
				{
					var translationUnit = TUConverter.BuildLinguaTranslationUnit(_provider.LanguageDirection, documentProperties, segment.FileProperties,
						segment.Segment, segment.Segment.Source.ParentParagraphUnit?.Properties, false, false, true);
					segment.ImportResult = _provider.UpdateCascade.AddTranslationUnit(translationUnit, settings, out var messages);
					// An entry passed over is told once for the update: every segment passes over the same entries.
					if (_messages.Count == 0)
					{
						_messages.AddRange(messages);
					}
					if (segment.ImportResult?.Action == LanguagePlatform.TranslationMemory.Action.Error)
					{
						segment.Messages.Add(segment.ImportResult.ErrorCode.ToString());
					}
				}
			}
		}
	}
}
