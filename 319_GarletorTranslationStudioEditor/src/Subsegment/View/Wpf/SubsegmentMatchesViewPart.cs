/*
 * Docked view part that keeps a subsegment matches control filled with the translation results for
 * the active document. GetControl creates the control lazily and subscribes once to editor,
 * settings, display-settings, selection and shortcut events, so it must run before OnActivate or
 * any handler uses _control. On each active-document change it moves its translation-provider and
 * segment handlers from the old document to the new one. Results from translation start, finish,
 * settings changes or segment changes all pass through AddResults, which clears the current
 * result, applies display preferences and the title, fills the control, and may ask the editor to
 * show this view part. Selecting a match updates CurrentSearchResult, raises
 * CurrentSearchResultChanged and publishes an aggregator event.
 */
using Garletor.Desktop.Platform;
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Lingua;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Editor.Events;
using Garletor.TranslationStudio.Editor.Subsegment.Utils;
using Garletor.TranslationStudio.Editor.Subsegment.View.Winforms;
using Garletor.TranslationStudio.Editor.Subsegment.ViewModel;
using ArgumentException = System.ArgumentException;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Garletor.TranslationStudio.Editor.Subsegment.View.Wpf
{
    /// <summary>
    /// Implements ISubsegmentMatchesWindow by exposing the selected match's search result and its
    /// change event.
    /// </summary>
    class SubsegmentMatchesViewPart : AbstractViewPart, ISubsegmentMatchesWindow
    {
        private readonly ILoggerFactory _loggerFactory;
        private readonly IActionService _actionService;
        private readonly ITranslationProviderService _translationProviderService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly ITerminologyProviderViewerWrapper _terminologyProviderWrapper;
        private readonly IEditorService _editorService;
        private readonly IEditorPreferences _editorPreferences;
        private readonly ISubsegmentMatchesWindowSettings _subsegmentMatchesWindowSettings;
        private SubsegmentMatchesViewPartControl _control;
        /// <summary>
        /// The document whose provider events are attached; it is kept so they can be detached on
        /// the next document change.
        /// </summary>
        private ITranslatableDocument _activeDocument;
        public event EventHandler CurrentSearchResultChanged;
        /// <summary>
        /// Reset to null whenever new results arrive or a search starts, and set again only when
        /// the user selects a match.
        /// </summary>
        public SubsegmentSearchResult CurrentSearchResult { get; private set; }

        public SubsegmentMatchesViewPart(ILoggerFactory loggerFactory, IActionService actionService, 
            ITranslationProviderService translationProviderService, 
            IEventAggregator eventAggregator, 
            IExceptionHandlingService exceptionHandlingService, 
            ITerminologyProviderViewerWrapper terminologyProviderWrapper, 
            IEditorService editorService, 
            IEditorPreferences editorPreferences)
        {
            _loggerFactory = loggerFactory;
            _actionService = actionService;
            _translationProviderService= translationProviderService;
            _eventAggregator = eventAggregator;
            _exceptionHandlingService = exceptionHandlingService;
            _terminologyProviderWrapper = terminologyProviderWrapper;
            _editorService = editorService;
            _editorPreferences = editorPreferences;
            // The window settings object is read once here; later changes reach the view part
            // through its PropertiesChanged event.
            _subsegmentMatchesWindowSettings = editorPreferences.SubsegmentMatchesWindowSettings;
        }

        public override IInternalUIControl GetControl()
        {
            // Guards creation, so every subscription below is made at most once per view part.
            if (_control == null)
            {
                _control = new SubsegmentMatchesViewPartControl(_loggerFactory, _translationProviderService, 
                    _eventAggregator, 
                    _terminologyProviderWrapper, 
                    _exceptionHandlingService, 
                    _subsegmentMatchesWindowSettings);
                _editorService.ActiveDocumentChanged += EditorService_ActiveDocumentChanged;
                _subsegmentMatchesWindowSettings.PropertiesChanged += SubsegmentMatchesWindowSettings_PropertiesChanged;
                _editorPreferences.EditorDisplaySettings.EditorEditControlDisplaySettings
                    .SettingsUpdated += EditorEditControlDisplaySettings_SettingsUpdated;
                _control.EditorService = _editorService;
                _control.OnSubsegmentMatchSelectionChanged += Control_OnSubsegmentMatchSelectionChanged;
                _actionService.ShortcutsChanged += ActionService_ShortcutsChanged;
                // The action id must match the name that the list's command-binding removal and
                // the shortcut-change filter use.
                var shortcutsForFragmentMatchResult = _actionService.GetShortcuts("ApplyFragmentMatchAction");               
                _control.SetShortCutsForFragmentMatchResult(shortcutsForFragmentMatchResult);

                // Loads any document already active when the control is first created.
                OnActiveDocumentChanged();
            }
            return _control;
        }

        public override void OnActivate()
        {
            base.OnActivate();

            // Relies on GetControl having created _control already.
            _control.Focus();
        }

        private void ActionService_ShortcutsChanged(object sender, ActionInfoEventArgs e)
        {
            // Other actions' shortcut changes are ignored.
            if (e.ActionInfo.Id == "ApplyFragmentMatchAction")
            {
                var shortcutsForFragmentMatchResult = _actionService.GetShortcuts("ApplyFragmentMatchAction");
                _control.SetShortCutsForFragmentMatchResult(shortcutsForFragmentMatchResult);
            }
        }

        private void Control_OnSubsegmentMatchSelectionChanged(object sender, SubSegmentMatchViewModel viewModel)
        {
            // A null view model clears the current result instead of throwing.
            CurrentSearchResult = viewModel?.SearchResult;
            CurrentSearchResultChanged?.Invoke(this, EventArgs.Empty);
            _eventAggregator.Publish(new Editor.EditorSubsegment.View.Wpf.Events.FragmentMatchCurrentSearchResultChanged());
        }

        public IEditorTranslationResults EditorTranslationResults { get; set; }

        private void EditorService_ActiveDocumentChanged(IDocument document)
		{
			OnActiveDocumentChanged();
		}

		private void OnActiveDocumentChanged()
		{
			// remove event handlers for old document
			if (_activeDocument?.EditorTranslationProvider != null)
			{
				// Detaching happens before _activeDocument is replaced, because
				// DocumentEditingView is read from _activeDocument and must still return the old
				// document's view.
				_activeDocument.EditorTranslationProvider.TranslationFinished -= TranslationProvider_TranslationFinished;
				_activeDocument.EditorTranslationProvider.PropertyChanged -= TranslationProvider_PropertyChanged;
				_activeDocument.EditorTranslationProvider.TranslationStarted -= TranslationProvider_TranslationStarted;
				if(DocumentEditingView != null)
					DocumentEditingView.ActiveSegmentChanged -= OnActiveSegmentChanged;
			}

			_activeDocument = _editorService.ActiveDocument as ITranslatableDocument;
			// Runs even when no document is active, so the control is refreshed with whatever the
			// translation memory window currently holds before the early return.
			AddResults(_editorService.TranslationMemoryWindow.EditorTranslationResults);

			if (_activeDocument == null)
				return;

			// Store translation memory file extraction settings.
			if (_activeDocument.Descriptor?.Settings != null)
			{
				// The translation memory settings group is passed to the control only when the
				// document has a descriptor with settings; otherwise the previous value stays.
				_control.TranslationMemorySettings = _activeDocument.Descriptor.Settings.GetSettingsGroup<TranslationMemorySettings>();
			}

			var translationProvider = _activeDocument?.EditorTranslationProvider;
			if (translationProvider != null)
			{
				translationProvider.TranslationStarted += TranslationProvider_TranslationStarted;
				translationProvider.TranslationFinished += TranslationProvider_TranslationFinished;
				translationProvider.PropertyChanged += TranslationProvider_PropertyChanged;
			}
			// The segment handler is attached only when the active view is a side-by-side editing
			// view.
			if(DocumentEditingView != null)
				DocumentEditingView.ActiveSegmentChanged += OnActiveSegmentChanged;
		}

		private void TranslationProvider_TranslationStarted(IEditorTranslationResults results)
		{
			// A null result set means a search has started; a non-null one is shown at once.
			if (results == null)
			{
				ShowSearching();
			}
			else
			{
				AddResults(results);
			}
		}

		private void ShowSearching()
		{
			CurrentSearchResult = null;
			EditorTranslationResults = null;
			// Clears the current state and queues AddSearching through the control's BeginInvoke,
			// rather than calling it directly as AddResults does.
			_control.BeginInvoke(() => _control.AddSearching());
		}

		private void TranslationProvider_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			UpdateTitle();
		}

		private void UpdateTitle()
		{
			// HasCascades must be exactly true, so null or false, like no document, gives the
			// no-translation-memory title.
			Title = _activeDocument == null || _activeDocument.EditorTranslationProvider?.HasCascades != true
				? StringResources.FragmentMatchesViewPart_Title_NoTranslationMemory
				: string.Format(StringResources.FragmentMatchesViewPart_Title, GetTranslationProviderNames(_activeDocument.EditorTranslationProvider));
		}

		private static string GetTranslationProviderNames(IEditorTranslationProvider translationProvider)
		{
			return translationProvider.GetTranslationProviderNames(TranslationProviderNamesFormat.TranslationSearch);
		}

		/// <summary>
		/// Resets the control to no results on a segment change, but only while the translation
		/// memory window shows none.
		/// </summary>
		private void OnActiveSegmentChanged(object sender, EventArgs e)
		{
			//update only when no results are displayed
			if(_editorService.TranslationMemoryWindow.EditorTranslationResults == null)
				AddResults(null);
		}

		/// <summary>
		/// Null when no document is active or its view is not side-by-side.
		/// </summary>
		public ISideBySideDocumentEditingView DocumentEditingView => _activeDocument?.ActiveView as ISideBySideDocumentEditingView;
	

        private void TranslationProvider_TranslationFinished(IEditorTranslationResults results)
		{
			AddResults(results);
		}

		private void SubsegmentMatchesWindowSettings_PropertiesChanged(object sender, EventArgs e)
		{
			AddResults(_editorService.TranslationMemoryWindow.EditorTranslationResults);
		}

		private void EditorEditControlDisplaySettings_SettingsUpdated(object sender, EventArgs e)
		{			
			// Only fonts are refreshed here; colours and whitespace display change through the
			// window-settings path.
			_control.FragmentMatchFontInformation = GetFontInformation();
		}

		/// <summary>
		/// Preferences and title are applied before the control is filled, and the count the
		/// control returns decides the switch. The editor is asked to show this part only when
		/// results are Completed, there is at least one subsegment result, there are no lookup
		/// results, the count is above zero and the setting is on. For example, 3 subsegment
		/// results, empty LookupResults and a count of 2 publish the event; one lookup result
		/// returns early.
		/// </summary>
		private void AddResults(IEditorTranslationResults results)
		{
			CurrentSearchResult = null;
			EditorTranslationResults = results;

			// display preferences
			SetDisplayPreferences();
			UpdateTitle();
			var segmentCount = _control.AddResults(results);
			// A null LookupResults counts the same as an empty one.
			if(results == null || results.Status != TranslationResultsStatus.Completed || results.SubsegmentSearchResults == null ||
			   results.SubsegmentSearchResults.Length == 0 || (results.LookupResults != null && results.LookupResults.Count > 0))
				return;
			if (segmentCount > 0 && _subsegmentMatchesWindowSettings.SwitchToSubsegmentMatchesWindwoOnNoTranslationMatch)
				_eventAggregator.Publish(new EditorShowViewPartEvent(Metadata.Id));
		}

		private void SetDisplayPreferences()
		{			
			_control.FragmentMatchFontInformation = GetFontInformation();
			_control.ShowWhitespaceCharactersInfo = _subsegmentMatchesWindowSettings.ShowWhitespaceCharacters;
			// The settings hold drawing colours, which are converted to media colours for the WPF
			// control.
			_control.SourceDocumentFragmentMatchHighlightColor = SubsegmentMatchesUtil.ConvertDrawingColorToMediaColor(_subsegmentMatchesWindowSettings.FragmentSearchedHighlightingColor);
			_control.FragmentMatchHighlightColor = SubsegmentMatchesUtil.ConvertDrawingColorToMediaColor(_subsegmentMatchesWindowSettings.FragmentMatchedHighlightingColor);
		}

		private FontInformation GetFontInformation()
		{
			// Font names come from the active editor, while sizes come from this window's
			// settings, converted from points to pixels.
			return new FontInformation
			{
				SourceFontName = _editorService.ActiveEditorSourceFontName,
				TargetFontName = _editorService.ActiveEditorTargetFontName,
				SourceFontSize = SubsegmentMatchesUtil.ConvertPointsToPixels(_subsegmentMatchesWindowSettings.SourceFontSize),
				TargetFontSize = SubsegmentMatchesUtil.ConvertPointsToPixels(_subsegmentMatchesWindowSettings.TargetFontSize)
			};
		}
	}

    /// <summary>
    /// Registers the view part for the editor view, with one docking layout for each of four editor
    /// configurations.
    /// </summary>
    internal class SubsegmentMatchesViewPartMetadata : IViewPartMetadata
    {
        public string Id => "EditorView.SubsegmentMatchesViewPart";

        public string TargetViewId => "EditorView";

        public string TargetViewName => Garletor.Desktop.Platform.StringResources.EditorView_Name;

        /// <summary>
        /// No metadata flags are set.
        /// </summary>
        public ViewPartMetadataFlags Flags => 0;

        public Type ViewPartType => typeof(SubsegmentMatchesViewPart);

        public string Title { get; set; } = StringResources.SubsegmentMatchesViewPart_Name;

        public string Description { get; set; } = StringResources.SubsegmentMatchesViewPart_Description;

        public System.Drawing.Icon Icon { get; set; } = ImageResources.SubsegmentMatchesViewPart_Icon;

        public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new List<DockingViewPartLayoutInfo>
        {
            new DockingViewPartLayoutInfo
            {
                // The translation configuration docks this part at the bottom; review, sign-off
                // and alternative translation dock it on the right. Every layout is tabbed after
                // the translation memory view part with the same sizes.
                PreferredLocation = DockedLocation.Bottom,
                PreferredGroupStyle = DockingGroupStyle.Tabbed,
                PreferredHeight = 250,
                PreferredWidth = 500,
                MinimumWidth = 200,
                MinimumHeight = 150,
                InsertAfter = "EditorView.TranslationMemoryViewPart",
                TargetConfigurationId = "EditorView_TranslationConfiguration"
            },
            new DockingViewPartLayoutInfo
            {
                PreferredLocation = DockedLocation.Right,
                PreferredGroupStyle = DockingGroupStyle.Tabbed,
                PreferredHeight = 250,
                PreferredWidth = 500,
                MinimumWidth = 200,
                MinimumHeight = 150,
                InsertAfter = "EditorView.TranslationMemoryViewPart",
                TargetConfigurationId = "EditorView_ReviewConfiguration"
            },
            new DockingViewPartLayoutInfo
            {
                PreferredLocation = DockedLocation.Right,
                PreferredGroupStyle = DockingGroupStyle.Tabbed,
                PreferredHeight = 250,
                PreferredWidth = 500,
                MinimumWidth = 200,
                MinimumHeight = 150,
                InsertAfter = "EditorView.TranslationMemoryViewPart",
                TargetConfigurationId = "EditorView_SignOffConfiguration"
            },
            new DockingViewPartLayoutInfo
            {
                PreferredLocation = DockedLocation.Right,
                PreferredGroupStyle = DockingGroupStyle.Tabbed,
                PreferredHeight = 250,
                PreferredWidth = 500,
                MinimumWidth = 200,
                MinimumHeight = 150,
                InsertAfter = "EditorView.TranslationMemoryViewPart",
                TargetConfigurationId = "EditorView_AlternativeTranslationConfiguration"
            }
        };
    }
}
