/*
 * Collects candidate translations for the active segment and turns them into auto-suggest phrases
 * that match what the user is typing. Each time the provider is created, the active segment
 * changes or the active document changes, UpdateTranslations clears the shared result list and the
 * active segment id. It then starts a background lookup through Translator against a lazily built
 * cascade. TranslationFinished and ConcordanceSearchFinished from the document's translation
 * provider also append results, but only when they belong to the active segment. GetSuggestionData
 * copies that list under a lock and passes it to SubSegmentGenerator with the typed prefix. Worker
 * threads and editor events share _currentSegmentTranslations, so every read or write of its
 * contents locks the list instance.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Translation.Api;
using Garletor.TranslationResourcesApi.TM;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Editor.TranslationMemory.AnyAutoSuggest.Preferences;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense;
using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.AnyAutoSuggest
{
    public class AnyAutoSuggestProvider : IBuiltInAutoSuggestProvider, ISuggestionDataProvider, IDisposable
	{
		#region Private members

		private readonly IEditorService _editorService;
		private readonly ITranslationProviderService _translationProviderService;
		private readonly IEnumerable<IMultiTmLanguageDirectionFactory> _multiTmLanguageDirectionFactories;
		private readonly IMessageService _messageService;
		private readonly IEditorPreferences _editorPreferences;
    private readonly IAnyAutoSuggestPreferences _anyAutoSuggestPreference;
    private readonly IIntellisensePreferenceGeneral _generalPreference;
		private List<TranslationResult> _currentSegmentTranslations;
		private ProjectCascade _cascade;
		private SegmentId _activeSegmentId;

		#endregion

		#region Constructor

		/// <summary>
		/// Document must be assigned before AttachEventHandlers, because the handlers hang off the
		/// document's translation provider and view; the list and segment id must exist before
		/// UpdateTranslations fills them.
		/// </summary>
		public AnyAutoSuggestProvider(
			IEditorService editorService, 
			IAnyAutoSuggestPreferences preferences, 
			IIntellisensePreferenceGeneral generalPreference,
      IEditorPreferences editorPreferences, 
			ITranslationProviderService translationProviderService,
			IMessageService messageService, 
			IEnumerable<IMultiTmLanguageDirectionFactory> multiTmLanguageDirectionFactories)
		{
			_editorService = editorService;
			_translationProviderService = translationProviderService;
			_multiTmLanguageDirectionFactories = multiTmLanguageDirectionFactories;
			_messageService = messageService;
			_editorPreferences = editorPreferences;

			Document = _editorService.ActiveDocument as ITranslatableDocument;

			_anyAutoSuggestPreference = preferences;
      _generalPreference = generalPreference;
			AttachEventHandlers();

			_activeSegmentId = new SegmentId();
			_currentSegmentTranslations = new List<TranslationResult>();
			UpdateTranslations();

			_editorService.ActiveDocumentChanged += EditorService_ActiveDocumentChanged;
		}

		private void EditorService_ActiveDocumentChanged(IDocument document)
		{
			// Detaching has to happen while Document still holds the old document, since
			// DetachEventHandlers finds the provider and view to unsubscribe from through
			// Document.
			DetachEventHandlers();

			Document = document as ITranslatableDocument;
			// The cascade is built from Document, so it is dropped here and rebuilt on next use
			// for the new document.
			_cascade = null;

			_activeSegmentId = new SegmentId();
			_currentSegmentTranslations = new List<TranslationResult>();

			AttachEventHandlers();
			UpdateTranslations();
		}

		public void AttachEventHandlers()
		{
			// A document without an editor translation provider gets no lookup events; a view that
			// is not side by side gets no segment-change events.
			if (Document?.EditorTranslationProvider != null)
			{
				Document.EditorTranslationProvider.TranslationFinished +=
					OnTranslationFinished;

				Document.EditorTranslationProvider.ConcordanceSearchFinished +=
					OnConcordanceSearchFinished;

				Document.EditorTranslationProvider.CascadesChanged += 
					OnTranslationProviderCascadesChanged;
			}

			if (DocumentEditingView != null)
			{
				DocumentEditingView.ActiveSegmentChanged += 
					OnActiveSegmentChanged;
			}
		}

		private void OnTranslationProviderCascadesChanged(object sender, EventArgs e)
		{
			_cascade = null;
		}

		public void DetachEventHandlers()
		{
			if (DocumentEditingView != null)
			{
				DocumentEditingView.ActiveSegmentChanged -= 
					OnActiveSegmentChanged;
			}
			
			if (Document?.EditorTranslationProvider != null)
			{
				Document.EditorTranslationProvider.TranslationFinished -=
					OnTranslationFinished;

				Document.EditorTranslationProvider.ConcordanceSearchFinished -= 
					OnConcordanceSearchFinished;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// True only when the master switch is on and at least one source (concordance, exact,
		/// fuzzy or machine translation) is turned on.
		/// </summary>
		public bool IsEnabled => _anyAutoSuggestPreference.Enabled && 
		                         (_anyAutoSuggestPreference.EnableConcordanceMatch || 
		                          _anyAutoSuggestPreference.EnableExactTranslationMemoryMatch || 
		                          _anyAutoSuggestPreference.EnableFuzzyTranslationMemoryMatch || 
		                          _anyAutoSuggestPreference.EnableMachineTranslation);

		private ITranslatableDocument Document { get; set; }

		/// <summary>
		/// Null when there is no document or its active view is not side by side.
		/// </summary>
		public ISideBySideDocumentEditingView DocumentEditingView =>
			Document?.ActiveView as ISideBySideDocumentEditingView;

		/// <summary>
		/// Built on first access and then reused; see GetTranslationProviderCascade.
		/// </summary>
		public ProjectCascade Cascade => GetTranslationProviderCascade();

		public List<SuggestionData> GetSuggestionData(EditingContext context)
		{
			if (!IsEnabled)
			{
				return new List<SuggestionData>();
			}

			return GetCurrentTranslationSuggestions(context);
		}

		public void CalculateSuggestionData(ISideBySideDocumentEditingView view)
		{
			// Do nothing by design
		}

		public void Dispose()
		{
			DetachEventHandlers();
			_editorService.ActiveDocumentChanged -= EditorService_ActiveDocumentChanged;
		}

		#endregion

		#region Private Methods

		private void OnActiveSegmentChanged(object sender, EventArgs e)
		{
			UpdateTranslations();
		}

			private void UpdateTranslations()
		{
			// The list and id are reset before any early return, so stale suggestions vanish even
			// when the feature is off or no segment is active.
			_currentSegmentTranslations = new List<TranslationResult>();
			_activeSegmentId = new SegmentId();

			if (!IsEnabled)
			{
				return;
			}

			if (Document == null)
			{
				return;
			}

			var segment = GetActiveSegmentPair();
			if (segment == null)
			{
				return;
			}

			// From here, editor lookup results for any other segment id are ignored by
			// OnTranslationFinished and OnConcordanceSearchFinished.
			_activeSegmentId = segment.Properties.Id;

			StartTranslatingSegment(Document, segment);
    }

      public ISegmentPair GetActiveSegmentPair()
    {
      // DocumentEditingView can be null when the active view is not side by side, and there is
      // then no active segment; callers reach it only with a non-null Document.
      if (DocumentEditingView == null || !DocumentEditingView.HasActiveSegment)
      {
        return null;
      }

      // The active target segment's id is used to fetch the full source/target pair from its
      // paragraph unit.
      var activeSegmentId = DocumentEditingView.ActiveTargetSegment.Segment.Properties.Id;
      return DocumentEditingView.ActiveTargetSegment.Segment.ParentParagraphUnit.GetSegmentPair(activeSegmentId);
    }
   
		private void StartTranslatingSegment(ITranslatableDocument document, ISegmentPair segmentPair)
		{
			// Without a target language ISO abbreviation, no background lookup is started, and the
			// list stays empty until editor events add to it.
			if (document.Descriptor.TargetLanguage.IsoAbbreviation == null)
			{
				return;
			}

			// Captures the list as it is now; UpdateTranslations later assigns a new instance
			// rather than clearing this one.
			var targetTranslations = _currentSegmentTranslations;
			TranslateSegmentAsync(
				Cascade,
				document,
				segmentPair,
				document.Descriptor.SourceLanguage,
				document.Descriptor.TargetLanguage,
				translation =>
				{
					// This runs on a worker thread and appends to the list of the segment it was
					// started for, so a result that finishes after a segment change is dropped.
					lock (targetTranslations)
					{
						targetTranslations.AddRange(translation);
					}
				},
				errorMessage =>
				{
				  _messageService.ShowError(errorMessage, StringResources.AnyAutoSuggestItem_Name);
				});
		}

		public Task TranslateSegmentAsync(
			ProjectCascade cascade,
			ITranslatableDocument document,
			ISegmentPair segmentPair,
			Language sourceLanguage,
			Language targetLanguage,
			Action<List<TranslationResult>> resultCallback,
			Action<string> errorCallback)
		{
			// The lookup runs off the UI thread; a missing language direction ends it quietly and
			// adds no results. It reads a copy of the segment pair made here, as the user may edit
			// the segment while it runs.
			segmentPair = document.NativeBilingualDocument.ItemFactory.CreateSegmentPair(
				(ISegment)segmentPair.Source.Clone(), (ISegment)segmentPair.Target.Clone());
			// The task is created unstarted so the error continuation can be attached before it
			// runs.
			var task = new Task(() =>
			  	{
			  		// The project's language direction for the target language supplies the
			  		// settings passed to Translator.
			  		var languageDirection = document.Descriptor.Project.GetLanguageDirection(targetLanguage);
			  		if (languageDirection == null)
			  		{
			  			return;
			  		}
			        
			  		var translator = new Translator(_anyAutoSuggestPreference);
			  		var result = translator.Translate(cascade, segmentPair, sourceLanguage, targetLanguage, languageDirection.Settings, document.NativeBilingualDocument.ItemFactory);

			  		resultCallback.Invoke(result);
			  	});

			// The continuation runs whether the lookup succeeds or fails. An exception from
			// Translate or from resultCallback is reported through errorCallback, which receives
			// only the first inner exception's message. The returned task is the lookup itself,
			// not this continuation.
			task.ContinueWith(t =>
			{
					if (t.Exception != null)
					{
						errorCallback.Invoke(t.Exception.InnerExceptions[0].Message);
					}
			});
			task.Start();

			return task;
		}

		private List<SuggestionData> GetCurrentTranslationSuggestions(EditingContext context)
		{
			var result = new List<SuggestionData>();
			if (_currentSegmentTranslations.Count == 0)
			{
				return result;
			}

			// Only the first prefix offered by the editing context is used. Nothing is suggested
			// when it is empty or shorter than MinPrefixLength; for example, with a minimum of 3,
			// "th" yields no suggestions.
			var allPrefixes = context.GetAllPrefixes();
			if (allPrefixes == null)
			{
				return result;
			}

			var prefix = allPrefixes.FirstOrDefault();
			if (string.IsNullOrEmpty(prefix) ||
					prefix.Length < _anyAutoSuggestPreference.MinPrefixLength)
			{
				return result;
			}

			var subSegmentGenerator = new SubSegmentGenerator(_anyAutoSuggestPreference, _generalPreference);
			List<TranslationResult> translations;
			lock (_currentSegmentTranslations)
			{
				// A copy is taken under the lock so that the generator can iterate it while worker
				// threads and editor events keep appending to the original.
				translations = new List<TranslationResult>(_currentSegmentTranslations);
			}
			var suggestions = subSegmentGenerator.GetSubSegments(prefix, translations);

			result =
				suggestions.Select(suggestion =>
				{
					var suggestionData = new SuggestionData
					{
						SuggestionDataType = SuggestionDataType.TextOnly,
						Text = suggestion.Text,
						ImageIndex = GetSuggestionIcon(suggestion)
					};
					// SetText is called with the editing context after the initializer has already
					// set Text.
					suggestionData.SetText(suggestion.Text, context);
					return suggestionData;
				}
				).ToList();

			return result;
		}

		/// <summary>
		/// Maps each match type to an image index in the suggestion list. Any match type not listed
		/// here throws InvalidOperationException, which would surface from GetSuggestionData.
		/// </summary>
		private static int GetSuggestionIcon(SubSegment suggestion)
		{
			switch (suggestion.Translation.MatchType)
			{
				case TranslationResultType.ExactTranslationMemoryMatch:
					return 7;
				case TranslationResultType.FuzzyTranslationMemoryMatch:
					return 8;
        case TranslationResultType.MachineTranslation:
					return 9;
        case TranslationResultType.ConcordanceResult:
          return 10;
      }
			throw new InvalidOperationException(StringResources.UnknownMatchType + suggestion.Translation.MatchType);
		}

    private void OnTranslationFinished(IEditorTranslationResults results)
		{
			// Results that arrive for a segment other than the one recorded in UpdateTranslations
			// are discarded.
			if (results.TranslationRequest.DocumentSegments.Properties.Id.Id != _activeSegmentId.Id)
			{
				return;
			}

			if (!results.HasResults)
			{
				return;
			}

			lock (_currentSegmentTranslations)
			{
				foreach (var result in results.LookupResults)
				{
					// The editor's own cascade is passed here, not this provider's, because
					// CascadeEntryIndex in these results refers to the cascade that produced them.
					_currentSegmentTranslations.Add(CreateTranslationResult(results.EditorTranslationProvider.TranslationSearchCascade, result));
				}
			}
		}

    private void OnConcordanceSearchFinished(IConcordanceSearchResults results)
    {
      // Only concordance searches run for a whole segment are used; other searches and searches
      // for other segments are ignored.
      if(!results.IsSegmentSearch) { return;}
      if(results.SearchSegment.Properties.Id.Id != _activeSegmentId.Id)
      {
        return;
      }

      if (results.LookupResults == null || results.LookupResults.Count == 0)
      {
        return;
      }
      
      lock (_currentSegmentTranslations)
      {
        foreach (SearchResult result in results.LookupResults)
        {
          // Concordance results take the memory unit's target as plain text; Score is left at its
          // default.
          _currentSegmentTranslations.Add(
            new TranslationResult()
              {
                Translation = result.MemoryTranslationUnit.TargetSegment.ToPlain(),
                MatchType = TranslationResultType.ConcordanceResult
              });
        }
      }
    }

      /// <summary>
      /// Prefers the proposal's target segment and falls back to the memory unit's target. It
      /// returns null when neither has a target segment. Score is the scoring result's Match value.
      /// </summary>
      private TranslationResult CreateTranslationResult(ProjectCascade projectCascade, SearchResult sr)
		{
			Segment translatedSegment = null;
			if (sr.TranslationProposal != null && sr.TranslationProposal.TargetSegment != null)
			{
				translatedSegment = sr.TranslationProposal.TargetSegment;
			}
			else if (sr.MemoryTranslationUnit != null && sr.MemoryTranslationUnit.TargetSegment != null)
			{
				translatedSegment = sr.MemoryTranslationUnit.TargetSegment;		
			}

			if (translatedSegment != null)
			{
				return 
          new TranslationResult
          {
            Translation	= translatedSegment.ToPlain(),
            Score = sr.ScoringResult.Match,
            MatchType = GetMatchType(projectCascade, sr),
          };
			}

			return null;
		}

		/// <summary>
		/// Resolve the type of a match: machine translation, exact match with penalties applied or exact match of a fuzzy match.
		/// </summary>
		/// <param name="sr">The search result</param>
		private TranslationResultType GetMatchType(ProjectCascade projectCascade, SearchResult sr)
		{
			// This is to address the scenario when the memory translation unit is null
			var tu = sr.MemoryTranslationUnit ?? sr.TranslationProposal;
			// CascadeEntryIndex selects the cascade entry, and thereby the provider, that produced
			// the result. A provider whose method is MachineTranslation decides the type before
			// the user list and the score are checked.
			var tm = projectCascade.CascadeEntries[sr.CascadeEntryIndex].TranslationProviderLanguageDirection
				.TranslationProvider.TranslationMethod;

			if (tm == TranslationMethod.MachineTranslation)
			{
				return TranslationResultType.MachineTranslation;
			}

			// Memory units created by a user in the comma-separated preference list count as
			// machine translation. For example, "mt1, mt2" gives {"mt1","mt2"}. An empty list means
			// all users.
			if (string.IsNullOrWhiteSpace(_anyAutoSuggestPreference.MachineTranslationCreatedByUsers) || _anyAutoSuggestPreference.MachineTranslationCreatedByUsers.Split(',').Select(t => t.Trim()).Contains(tu.SystemFields.CreationUser))
			{
				return TranslationResultType.MachineTranslation;
			}

			// With a score of 100 the result is exact; any other score, for example 95, makes it
			// fuzzy.
			if (sr.ScoringResult.Match != 100)
			{
				// if the match is smaller than 100 even if no penalties are applied it means that we
				// are dealing with a fuzzy match
				return TranslationResultType.FuzzyTranslationMemoryMatch;
			}
			return TranslationResultType.ExactTranslationMemoryMatch;			
		}

		/// <summary>
		/// The cascade is built once and cached in _cascade until a cascade change or a document
		/// change resets it to null; SearchFilter is applied to each entry while it is built.
		/// </summary>
		private ProjectCascade GetTranslationProviderCascade()
	  {
	    if (_cascade == null)
	    {
	      var factory = new TranslationProviderCascadeFactory(
	        Document, _translationProviderService, _multiTmLanguageDirectionFactories);
	      _cascade = factory.CreateTranslationSearchCascade(SearchFilter, false);
	    }
	    return _cascade;
	  }

		/// <summary>
		/// Entries without a main provider item return true. The provider's info is looked up to
		/// learn whether the entry uses machine translation.
		/// </summary>
		private bool SearchFilter(ProjectCascadeEntryData entryData)
		{
			if (entryData.ProjectCascadeEntryItem.MainTranslationProviderItem == null)
			{
				return true;
			}

		  var projectTranslationProvider = entryData.ProjectCascadeEntryItem.MainTranslationProviderItem.Uri;
		  var translationProviderFactory = TranslationProviderManager.GetTranslationProviderFactory(projectTranslationProvider);
		  var info = translationProviderFactory.GetTranslationProviderInfo(projectTranslationProvider, entryData.ProjectCascadeEntryItem.MainTranslationProviderItem.State);

			if (_editorPreferences.AutomationUserSettings.AutoTmLookup)
			{
				// With automatic lookup on, this returns false only when machine translation
				// suggestions are enabled, the entry is a machine translation provider and it does
				// not perform a normal search.
				return (!_anyAutoSuggestPreference.EnableMachineTranslation || info.TranslationMethod != TranslationMethod.MachineTranslation || entryData.ProjectCascadeEntryItem.PerformNormalSearch);
			}

			// With automatic lookup off, machine translation entries return false while machine
			// translation suggestions are enabled; every other entry returns the opposite of
			// PerformNormalSearch.
			if (_anyAutoSuggestPreference.EnableMachineTranslation && info.TranslationMethod == TranslationMethod.MachineTranslation)
			{
				return false;
			}
			return !entryData.ProjectCascadeEntryItem.PerformNormalSearch;
		}

		#endregion
	}
}
