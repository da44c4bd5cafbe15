/*
 * Drives the AI assistant panel in the translation editor. Its commands and public entry points
 * search on the active target segment, show the results, apply or copy a chosen translation, and
 * open the provider's settings dialog. SetAIProvider must come first, since searches and settings
 * reads go through the stored IAICompanion. Each search clears the list, checks the document,
 * segment, provider, prompt and connection, and queries the IAISearcher. Its finally block then
 * updates counts, messages, the navigation bridge and search telemetry. Failures are logged and
 * sent to telemetry rather than rethrown.
 */
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Interfaces;
using Garletor.Desktop.Platform.MVVM;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.Platform.UI.Command;
using Garletor.TranslationResourcesApi.AICompanion;
using Garletor.TranslationResourcesApi.AICompanion.Models;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.AIAssistant.Bilingual;
using Garletor.TranslationStudio.Editor.AIAssistant.Models;
using Garletor.TranslationStudio.Editor.AIAssistant.Search;
using Garletor.TranslationStudio.Editor.AIAssistant.Telemetry;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using SearchResult = Garletor.TranslationStudio.Editor.AIAssistant.Models.SearchResult;

namespace Garletor.TranslationStudio.Editor.AIAssistant.ViewModel
{
	internal class AICompanionViewModel : ViewModelBase, IAICompanionViewModel
	{
		#region Members
		private readonly IAISearcher _searcher;
		private readonly ILogger _logger;
		private readonly IEditorService _editorService;
		private readonly IStudio _studio;
		private readonly IAIShortcutNavigationBridge _navigationBridge;
		private readonly IClipboardWrapper _clipboard;
		private readonly IEditorPreferences _editorPreferences;
		private readonly ISearchResultsDrawer _searchResultsDrawer;
		private readonly IAIAssistantTelemetry _aiTelemetry;
		private readonly IBilingualHelper _bilingualHelper;
		private IAICompanion _aiCompanion;
		#endregion

		/// <summary>
		/// Only the logger is created here, from the factory; the other dependencies are stored as
		/// given. The panel starts in its welcome state with an empty result list, so SearchResults
		/// is non-null before any setter or event handler reads it.
		/// </summary>
		public AICompanionViewModel(IAISearcher searcher, ILoggerFactory loggerFactory, IEditorService editorService, IStudio studio, IAIShortcutNavigationBridge navigationBridge, IClipboardWrapper clipboard, IEditorPreferences editorPreferences, ISearchResultsDrawer searchResultsDrawer, IAIAssistantTelemetry aiTelemetry, IBilingualHelper bilingualHelper)
		{
			_searcher = searcher;
			_logger = loggerFactory.CreateLogger<AICompanionViewModel>();
			_editorService = editorService;
			_studio = studio;
			_navigationBridge = navigationBridge;
			_clipboard = clipboard;
			_editorPreferences = editorPreferences;
			_searchResultsDrawer = searchResultsDrawer;
			_aiTelemetry = aiTelemetry;
			_bilingualHelper = bilingualHelper;

			// The commands run the async methods inside async lambdas, so the commands do not
			// await their tasks; errors are handled in each method's own catch block.
			SearchCommand = new RelayCommand(async () => await SearchAsync(SearchTriggerSource.User));
			ApplyTranslationCommand = new RelayCommand<SearchResult>(async (searchResult) => await ApplySelectedTranslationAsync(searchResult), CanExecuteApplyTranslation);
			DisplaySettingsCommand = new RelayCommand(async () => await DisplaySettingsAsync());
			CopyCommand = new RelayCommand(CopyToClipboard, CanExecuteCopy);

			IsWelcomeViewVisible = true;
			TranslationMessage = StringResources.AIAssistantNoResults;
			DisplayTranslationMessage = true;
			SearchResults = new ObservableCollection<SearchResult>();

			// A change to the tag display mode or to the edit control display settings redraws the
			// current results with the current difference setting.
			_editorPreferences.TranslatableDocumentEditorSettings.TagDisplayModeChanged += EditorPreferencesValueChanged;
			_editorPreferences.EditorDisplaySettings.StandardEditControlDisplaySettings.SettingsUpdated += EditorPreferencesValueChanged;
		}

		#region IAICompanionViewModel Properties
		public SearchResult SelectedSearchResult
		{
			get => Get(() => SelectedSearchResult);
			set => Set(() => SelectedSearchResult, value);
		}
		public bool AnySelectedSearchResult => SelectedSearchResult != null;
		public string TranslationMessage
		{
			get => Get(() => TranslationMessage);
			set => Set(() => TranslationMessage, value);
		}
		public bool IsWelcomeViewVisible
		{
			get => Get(() => IsWelcomeViewVisible);
			set => Set(() => IsWelcomeViewVisible, value);
		}
		public bool DisplayTranslationMessage
		{
			get => Get(() => DisplayTranslationMessage);
			set => Set(() => DisplayTranslationMessage, value);
		}
		public int NumberOfResults
		{
			get => Get(() => NumberOfResults);
			set => Set(() => NumberOfResults, value);
		}
		public string Name
		{
			get => Get(() => Name);
			set => Set(() => Name, value);
		}
		public ICommand SearchCommand { get; }
		public ICommand ApplyTranslationCommand { get; }
		public ICommand DisplaySettingsCommand { get; }
		public ICommand CopyCommand { get; }
		public ObservableCollection<SearchResult> SearchResults
		{
			get => Get(() => SearchResults);
			set => Set(() => SearchResults, value);
		}
		public ObservableCollection<Prompt> Prompts
		{
			get => Get(() => Prompts);
			set => Set(() => Prompts, value);
		}
		public ObservableCollection<Connection> Connections
		{
			get => Get(() => Connections);
			set => Set(() => Connections, value);
		}
		public Prompt SelectedPrompt
		{
			get => Get(() => SelectedPrompt);
			set => Set(() => SelectedPrompt, value);
		}
		public Connection SelectedConnection
		{
			get => Get(() => SelectedConnection);
			set => Set(() => SelectedConnection, value);
		}
		/// <summary>
		/// Redraws only when results exist. Otherwise the new value takes effect at the next
		/// search, through SetTranslationsToDisplay.
		/// </summary>
		public bool ShowDifferences
		{
			get => Get(() => ShowDifferences);
			set
			{
				Set(() => ShowDifferences, value);
				if (SearchResults.Any())
				{
					SetTranslationsToDisplay(value);
				}
			}
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Shared by the apply command and ApplySelectedTranslation. It needs a result and an
		/// active document that is an ITranslatableDocument.
		/// </summary>
		private bool CanExecuteApplyTranslation(SearchResult searchResult)
		{
			return searchResult != null && _editorService.ActiveDocument is ITranslatableDocument;
		}

		private async Task ApplySelectedTranslationAsync(SearchResult searchResult)
		{
			try
			{
				ITranslatableDocument document = _editorService.ActiveDocument as ITranslatableDocument;

				var translationSegment = searchResult.TargetSegment;
				var sourceSegment = searchResult.SourceSegment;

				var descriptor = document.Descriptor;

				// Word counts are taken before the target content is replaced, each with the
				// document's tokenizer for that language.
				var sourceWordCount = await _bilingualHelper.GetWordCountAsync(sourceSegment, descriptor.SourceLanguage.ToString(), document.SourceLanguageTokenizer);
				var targetWordCount = await _bilingualHelper.GetWordCountAsync(translationSegment, descriptor.TargetLanguage.ToString(), document.TargetLanguageTokenizer);

				document?.ReplaceActiveTargetSegmentContent(translationSegment);

				// The selected connection and prompt may be null; in that case their names are
				// sent as null.
				var data = new AITelemetryData()
				{
					ConnectionName = SelectedConnection?.Name,
					PromptName = SelectedPrompt?.Name,
					SourceLanguage = descriptor.SourceLanguage.ToString(),
					TargetLanguage = descriptor.TargetLanguage.ToString(),
				};

				_aiTelemetry.TrackAISearchResultUsed(data, sourceWordCount, targetWordCount);
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, "Error while applying AI translation.");
				_aiTelemetry.TrackException(ex);
			}
		}

		private bool CanExecuteCopy()
		{
			return AnySelectedSearchResult;
		}

		/// <summary>
		/// Copies the PlainTranslation of the selected result. CanExecuteCopy keeps the command
		/// disabled while no result is selected.
		/// </summary>
		private void CopyToClipboard()
		{
			try
			{
				_clipboard.SetText(SelectedSearchResult.PlainTranslation);
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, "Error while copying translation text.");
				_aiTelemetry.TrackException(ex);
			}
		}

		/// <summary>
		/// A non-null provider reloads prompts, connections and the name, and resets the panel to
		/// its welcome state. Null clears the lists and selections, and later searches then stop at
		/// the provider check.
		/// </summary>
		public void SetAIProvider(IAICompanion aiProvider)
		{
			_aiCompanion = aiProvider;

			if (_aiCompanion != null)
			{
				RefreshFullUI();
			}
			else
			{
				Prompts = null;
				SelectedPrompt = null;
				Connections = null;
				SelectedConnection = null;
			}
		}

		public async Task RefreshSearchResultsAsync()
		{
			try
			{
				await SearchAsync(SearchTriggerSource.Plugin);
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, "Error while refreshing AI search results.");
				_aiTelemetry.TrackException(ex);
			}
		}

		public void RefreshDisplaySettings()
		{
			try
			{
				// Null lists from the provider settings become empty collections.
				Prompts = new ObservableCollection<Prompt>(_aiCompanion.Settings.Prompts ?? new List<Prompt>());
				// Picks the item whose Id matches the saved selection, else the first item, else
				// null. For example, a saved Id that matches the third prompt selects that prompt.
				// With no saved prompt or no match, the first prompt is selected. An empty list
				// leaves SelectedPrompt null, which later blocks searching.
				SelectedPrompt = Prompts.FirstOrDefault(item => item.Id.Equals(_aiCompanion.Settings.SelectedPrompt?.Id)) ?? Prompts.FirstOrDefault();

				Connections = new ObservableCollection<Connection>(_aiCompanion.Settings.Connections ?? new List<Connection>());
				SelectedConnection = Connections.FirstOrDefault(item => item.Id.Equals(_aiCompanion.Settings.SelectedConnection?.Id)) ?? Connections.FirstOrDefault();

				Name = _aiCompanion.Name;
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, "Error while refreshing settings displayed in the Companion UI.");
				_aiTelemetry.TrackException(ex);
			}
		}

		/// <summary>
		/// Opens the provider's settings dialog over the active window with the current prompt and
		/// connection. A true return means the settings changed, so the panel is rebuilt and the
		/// search rerun.
		/// </summary>
		private async Task DisplaySettingsAsync()
		{
			try
			{
				var paramsData = new AISettingsDialogParams()
				{
					SelectedPrompt = SelectedPrompt,
					SelectedConnection = SelectedConnection
				};

				var shouldRefresh = _aiCompanion.DisplaySettingsControl(_studio.ActiveWindow.NativeWindow, paramsData);

				if (shouldRefresh)
				{
					RefreshFullUI();
					await RefreshSearchResultsAsync();
				}
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, "Error while displaying AI settings.");
				_aiTelemetry.TrackException(ex);
			}
		}

		/// <summary>
		/// Reloads the settings, then returns the panel to the welcome state with no results.
		/// RefreshDisplaySettings has its own catch, so a settings error still lets the reset run.
		/// </summary>
		private void RefreshFullUI()
		{
			try
			{
				RefreshDisplaySettings();

				IsWelcomeViewVisible = true;
				TranslationMessage = StringResources.AIAssistantNoResults;
				DisplayTranslationMessage = true;
				SearchResults.Clear();
				NumberOfResults = 0;
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, "Error while refreshing the Companion UI.");
				_aiTelemetry.TrackException(ex);
			}
		}

		private void EditorPreferencesValueChanged(object sender, EventArgs e)
		{
			// ToList passes the drawer a new list of the current results.
			_searchResultsDrawer.RedrawSearchResults(SearchResults.ToList(), ShowDifferences);
		}

		private async Task SearchAsync(SearchTriggerSource triggerSource)
		{
			// The document is read before the try so the finally block can report its languages.
			// It is null when the active document is not an ITranslatableDocument.
			ITranslatableDocument activeDocument = _editorService.ActiveDocument as ITranslatableDocument;
			try
			{
				TranslationMessage = StringResources.AIAssistantSearch;

				IsWelcomeViewVisible = false;
				DisplayTranslationMessage = true;

				// Old results are cleared before validation, so a rejected search leaves an empty
				// list.
				ClearSearchResults();

				if (!IsAISearchDataValid(activeDocument))
				{
					// Returning here still runs the finally block, which reports zero results.
					return;
				}

				var searchResults = await _searcher.SearchActiveSegmentAsync(SelectedPrompt, SelectedConnection, _aiCompanion, triggerSource);

				// The result list is replaced as a whole through _studio.Invoke, as
				// ClearSearchResults also goes through _studio.Invoke.
				_studio.Invoke(new System.Windows.Forms.MethodInvoker(() => SearchResults = new ObservableCollection<SearchResult>(searchResults)));

				// Preselects the first result. With no results this is null, which disables Copy
				// and Apply.
				SelectedSearchResult = SearchResults.FirstOrDefault();

				SetTranslationsToDisplay(ShowDifferences);
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, "Error while searching for AI results.");
				_aiTelemetry.TrackException(ex);
			}
			finally
			{
				// Runs after success, early return or error. For example, 3 results set
				// NumberOfResults to 3 and hide the message, while 0 results show the no-results
				// text.
				NumberOfResults = SearchResults.Count;
				TranslationMessage = StringResources.AIAssistantNoResults;
				DisplayTranslationMessage = NumberOfResults == 0;
				// Registers this view model with the navigation bridge after every search attempt.
				_navigationBridge.ActiveCompanion = this;

				var data = new AITelemetryData()
				{
					ConnectionName = SelectedConnection?.Name,
					PromptName = SelectedPrompt?.Name,
					SourceLanguage = activeDocument?.Descriptor.SourceLanguage.ToString(),
					TargetLanguage = activeDocument?.Descriptor.TargetLanguage.ToString()
				};

				_aiTelemetry.TrackAISearchInfo(data, NumberOfResults);
			}
		}

		/// <summary>
		/// Checks, in order, the translatable document, the active target segment container, its
		/// segment, the provider, the prompt and the connection. The first failure is logged at
		/// information level and stops the search.
		/// </summary>
		private bool IsAISearchDataValid(ITranslatableDocument translatableDocument)
		{
			if (translatableDocument == null)
			{
				_logger.LogInformation("No active translatable document found.");
				return false;
			}

			var translatableDocumentEditingView = translatableDocument.ActiveView;
			var segmentContainer = translatableDocumentEditingView.ActiveTargetSegment;
			if (segmentContainer == null)
			{
				_logger.LogInformation("segmentContainer cannot be null.");
				return false;
			}
			if (segmentContainer.Segment == null)
			{
				_logger.LogInformation("Segment cannot be null.");
				return false;
			}
			if (_aiCompanion == null)
			{
				_logger.LogInformation("_aiCompanion cannot be null.");
				return false;
			}
			if (SelectedPrompt == null)
			{
				_logger.LogInformation("SelectedPrompt cannot be null.");
				return false;
			}
			if (SelectedConnection == null)
			{
				_logger.LogInformation("SelectedConnection cannot be null.");
				return false;
			}

			return true;
		}

		private void ClearSearchResults()
		{
			_studio.Invoke(new System.Windows.Forms.MethodInvoker(() => SearchResults.Clear()));
		}

		private void SetTranslationsToDisplay(bool showRevisions)
		{
			// Hands all current results to the drawer, which chooses the displayed translation
			// from showRevisions.
			_searchResultsDrawer.ChangeDisplayedTranslation(SearchResults, showRevisions);
		}

		/// <summary>
		/// Applies the selected result only when the apply command could. The returned task is not
		/// awaited, so errors surface only through the logging and telemetry in
		/// ApplySelectedTranslationAsync.
		/// </summary>
		public void ApplySelectedTranslation()
		{
			if (CanExecuteApplyTranslation(SelectedSearchResult))
			{
				ApplySelectedTranslationAsync(SelectedSearchResult);
			}
		}
		#endregion
	}
}
