/*
 * Shows sub-segment matches for the editor's current segment across three child controls: a
 * source-segment strip, a match list (the dataview) and a status bar. AddResults takes the
 * editor's translation results and acts on their status: it either shows an information message or
 * filters, converts, sorts and numbers the sub-segment hits and hands them to the dataview. Before
 * any view model is built, a per-character coverage bitmap of the document segment is computed,
 * because every view model's source highlighting uses it. When the user selects a match in the
 * dataview, the selection handler fills the other two children and then raises this control's own
 * selection event. InitializeControlsContent clears all three children and runs before each new
 * display, so old content does not linger.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Translation;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Editor.Subsegment.ViewModel;
using Garletor.TranslationStudio.Editor.Subsegment.Utils;
using Garletor.TranslationResourcesApi.TB;
using Color = System.Windows.Media.Color;
using Icon = System.Drawing.Icon;
using ImageSource = System.Windows.Media.ImageSource;
using TranslationResultsStatus = Garletor.TranslationStudio.Api.Editor.TranslationResultsStatus;
using ITranslationProvider = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationProvider;

namespace Garletor.TranslationStudio.Editor.Subsegment.View.Winforms
{
    public partial class SubsegmentMatchesViewPartControl : UserControl, IInternalUIControl
    {
        /// <summary>
        /// Raised only after the source-segment strip and the status bar have been filled with the
        /// selected view model, so subscribers see a view that is already updated.
        /// </summary>
        public event EventHandler<SubSegmentMatchViewModel> OnSubsegmentMatchSelectionChanged;
        /// <summary>
        /// Passed to MatchesUserPreferenceConditions both in AddResults and in
        /// DocumentSegmentCharsCovered, so the displayed matches and the coverage bitmap are
        /// filtered by the same settings.
        /// </summary>
        public TranslationMemorySettings TranslationMemorySettings { get; set; }
        /// <summary>
        /// Highlight colour for the matched fragment inside the document's own source segment; the
        /// two TM segments use FragmentMatchHighlightColor instead.
        /// </summary>
        public Color SourceDocumentFragmentMatchHighlightColor { get; set; }
        public Color FragmentMatchHighlightColor { get; set; }

        private FontInformation _fragmentMatchFontInformation;

        public FontInformation FragmentMatchFontInformation
        {
            get { return _fragmentMatchFontInformation; }
            set
            {
                // The setter pushes the font to the dataview at once; AddResults pushes it again
                // before adding new results.
                _fragmentMatchFontInformation = value;
                subsegmentMatchesDataviewContentControl.SetFontInformation(_fragmentMatchFontInformation);
            }
        }

        /// <summary>
        /// Passes the key list straight to the dataview, which handles the fragment-match actions.
        /// </summary>
        public void SetShortCutsForFragmentMatchResult(Keys[] shortCuts)
        {
            subsegmentMatchesDataviewContentControl.FragmentMatchResultActionInfo(shortCuts);
        }

        /// <summary>
        /// Has no field of its own: it reads and writes the dataview's flag. GetMatchViewModel
        /// reads it when building inlines, and the selection handler overwrites it from the window
        /// settings.
        /// </summary>
        public bool ShowWhitespaceCharactersInfo
        {
            set
            {
                subsegmentMatchesDataviewContentControl.ShowWhiteSpaceCharactersInfo = value;
            }
            get
            {
                return subsegmentMatchesDataviewContentControl.ShowWhiteSpaceCharactersInfo;
            }
        }

        /// <summary>
        /// GetMatchViewModel reads EditorService.ActiveDocument for every match, so this must be
        /// assigned before AddResults receives completed results that contain matches.
        /// </summary>
        internal IEditorService EditorService { get; set; }

        private Icon _lazyErrorImage;

        /// <summary>
        /// Loaded on first use and then reused for every later failure message.
        /// </summary>
        private Icon ErrorImage => _lazyErrorImage ?? (_lazyErrorImage = ImageResources.error);

        private Icon _lazyInfoImage;

        /// <summary>
        /// Loaded lazily like ErrorImage and shared by the searching, no-match, no-provider and
        /// context-only messages.
        /// </summary>
        private Icon InfoImage => _lazyInfoImage ?? (_lazyInfoImage = ImageResources.information);

        private readonly ITranslationProviderService _translationProviderService;
        private readonly IEventAggregator _eventAggregator;
        private readonly ITerminologyProviderViewerWrapper _terminologyViewerWrapper;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly ISubsegmentMatchesWindowSettings _settings;
        private readonly ILoggerFactory _loggerFactory;

        /// <summary>
        /// InitializeComponent must run before InitializeControlsContent because it creates the
        /// child controls that the latter clears. The selection subscription is added last, after
        /// all the dependencies the handler reads have been stored.
        /// </summary>
        internal SubsegmentMatchesViewPartControl(ILoggerFactory loggerFactory, ITranslationProviderService translationProviderService,
            IEventAggregator eventAggregator, ITerminologyProviderViewerWrapper terminologyViewerWrapper, IExceptionHandlingService exceptionHandlingService, ISubsegmentMatchesWindowSettings settings)
        {
            _loggerFactory = loggerFactory;
            InitializeComponent();

            InitializeControlsContent();

            _translationProviderService = translationProviderService;
            _eventAggregator = eventAggregator;
            _terminologyViewerWrapper = terminologyViewerWrapper;
            _exceptionHandlingService = exceptionHandlingService;
            _settings = settings;

            subsegmentMatchesDataviewContentControl.OnSubsegmentMatchSelectionChanged += SubsegmentMatchesDataviewContentControl_OnSubsegmentMatchSelectionChanged;
        }

        /// <summary>
        /// Used to show the searching state directly, without a results object.
        /// </summary>
        public void AddSearching()
        {
            InitializeControlsContent();

            ShowSearching();
        }

        /// <summary>
        /// Returns the number of match view models built; it is 0 for a null input, for every
        /// status other than Completed, and for a Completed result that holds only context matches.
        /// </summary>
        public int AddResults(IEditorTranslationResults translationResults)
        {
            int result = 0;

            if (translationResults != null)
            {
                switch (translationResults.Status)
                {
                    case TranslationResultsStatus.Completed:

                        // Check if all results are context matches, and show a special message in this case
                        if (translationResults.HasResults && translationResults.LookupResults.All(res => res.ScoringResult.TextContextMatch == TextContextMatch.SourceTargetMatch))
                        {
                            InitializeControlsContent();

                            ShowOnlyContextMatchesFound();
                            break;
                        }
                        
                        // Filled by the loop below; its final count is both the return value and
                        // the test for the no-match display.
                        var matchViewModels = new List<SubSegmentMatchViewModel>();
                        // Sort the matches before adding them to the view 
                        if (translationResults.SubsegmentSearchResults != null && translationResults.SubsegmentSearchResults.Length > 0)
                        {
                            CultureInfo sourceSegmentCultureInfo = null;
                            // Built once before the loop, because each view model's source-segment
                            // inlines need the union of every accepted match, not just its own.
                            var documentSegmentCharsCovered = DocumentSegmentCharsCovered(translationResults);
                            foreach (var setOfResults in translationResults.SubsegmentSearchResults)
                            {
                                if (setOfResults.ResultsPerFragment != null)
                                {
                                    foreach (var result1 in setOfResults.ResultsPerFragment)
                                    {
                                        // Uses the same two filters as DocumentSegmentCharsCovered
                                        // (token list present, user-preference conditions met), so
                                        // the bitmap covers exactly the fragments that get
                                        // displayed.
                                        matchViewModels.AddRange(result1
                                            .Where(subsegmentSearchResult => translationResults.GetTokenizedDocumentSourceSegment(subsegmentSearchResult).Tokens != null &&
                                                                             SubsegmentMatchUtil.MatchesUserPreferenceConditions(setOfResults.SourceSegment, result1, subsegmentSearchResult, TranslationMemorySettings))
                                            .Select(subsegmentSearchResult=> GetMatchViewModel(translationResults, subsegmentSearchResult, documentSegmentCharsCovered)));
                                    }

                                    // The culture of the first set that has fragment results
                                    // decides the counting mode for the whole list.
                                    if (sourceSegmentCultureInfo == null)
                                    {
                                        sourceSegmentCultureInfo = setOfResults.SourceSegment.Culture;
                                    }
                                }
                            }

                            subsegmentMatchesDataviewContentControl.SetFontInformation(FragmentMatchFontInformation);

                            // With no culture found, sorting falls back to token counts.
                            var useCharacterCounts = sourceSegmentCultureInfo != null && SubsegmentMatchUtil.UseCharacterCounts(sourceSegmentCultureInfo);
                            
                            // OrderedMatches also sets MatchId on each view model before the
                            // dataview receives them.
                            subsegmentMatchesDataviewContentControl.AddResults(OrderedMatches(matchViewModels, useCharacterCounts));
                        }

                        // With no match, the message is shown and, if available, the default
                        // source segment is still put in the source strip, so the user sees the
                        // segment text with no match view model in the list.
                        if (matchViewModels.Count == 0)
                        {
                            InitializeControlsContent();

                            ShowNoMatchesFound();

                            if (translationResults.DefaultTokenizedDocumentSourceSegment != null)
                            {
                                // This view model carries only the segment and its span; no search
                                // result, provider or TM spans are set.
                                var vm = new SubSegmentMatchViewModel(_loggerFactory.CreateLogger<SubSegmentMatchViewModel>(),_eventAggregator, _exceptionHandlingService, _terminologyViewerWrapper)
                                {
                                    SourceDocumentSegment = translationResults.DefaultTokenizedDocumentSourceSegment,
                                    SourceDocumentSegmentSpan = SubsegmentMatchesUtil.GetSpanFromSegment(translationResults.DefaultTokenizedDocumentSourceSegment)
                                };

                                subsegmentMatchesSourceDocumentSegmentContentControl.AddResults(vm);
                            }
                        }

                        result = matchViewModels.Count;

                        break;

                    // Both in-progress states show the same searching message.
                    case TranslationResultsStatus.Searching:
                    case TranslationResultsStatus.Started:
                        InitializeControlsContent();

                        ShowSearching();
                        break;

                    // A cancelled search only clears the controls and shows no message.
                    case TranslationResultsStatus.Cancelled:
                        InitializeControlsContent();
                        break;

                    case TranslationResultsStatus.Failed:
                        InitializeControlsContent();

                        // Only the first exception's message is shown; with no exceptions an empty
                        // string is placed into the failure text.
                        ShowFailure(translationResults.Exceptions.Count > 0 ? translationResults.Exceptions[0].Message : "");
                        break;

                    default:
                        // Any status value not listed above throws instead of being ignored.
                        throw new ArgumentOutOfRangeException();
                }
            }
            else
            {
                // A null results object is treated as having no translation provider.
                InitializeControlsContent();

                ShowNoTranslationProvider();
            }

            return result;
        }

        /// <summary>
        /// Builds one bit per plain-text character of the document source segment and sets the bits
        /// covered by any accepted match. It returns null when no accepted match has a token list.
        /// Example: tokens "The", " ", "cat" give 7 bits; a match with QueryTokenIndex 2 and
        /// QueryTokenCount 1 starts at 3+1=4 with length 3, so bits 4 to 6 are set.
        /// </summary>
        private BitArray DocumentSegmentCharsCovered(IEditorTranslationResults translationResults)
        {
            BitArray documentSegmentCharsCovered = null;
            foreach (var setOfResults in translationResults.SubsegmentSearchResults)
            {
                if (setOfResults.ResultsPerFragment == null)
                    continue;
                foreach (var perFragmentResult in setOfResults.ResultsPerFragment)
                {
                    foreach (var result in perFragmentResult)
                    {
                        if (SubsegmentMatchUtil.MatchesUserPreferenceConditions(setOfResults.SourceSegment, perFragmentResult, result,
                                TranslationMemorySettings))
                        {
                            var tokens = translationResults.GetTokenizedDocumentSourceSegment(result).Tokens;
                            if (tokens == null)
                                continue;
                            // The array is sized from the first accepted match's tokens; later
                            // matches set bits in this same array.
                            if (documentSegmentCharsCovered == null)
                            {
                                var totalLength = tokens.Sum(t => t.TokenPlainText().Length);
                                documentSegmentCharsCovered = new BitArray(totalLength);
                            }

                            // The character offset is the summed plain-text length of all tokens
                            // before the query fragment.
                            int startIndex = 0;
                            for (var i = 0; i < result.QueryTokenIndex; i++)
                            {
                                startIndex += tokens[i].TokenPlainText().Length;
                            }

                            // The fragment length is the summed plain-text length of its
                            // QueryTokenCount tokens.
                            int length = 0;
                            for (var i = 0; i < result.QueryTokenCount; i++)
                            {
                                length += tokens[result.QueryTokenIndex + i].TokenPlainText().Length;
                            }

                            for (var index = startIndex; index < startIndex + length; index++)
                            {
                                documentSegmentCharsCovered.Set(index, true);
                            }
                        }
                    }
                }
            }

            return documentSegmentCharsCovered;
        }

        /// <summary>
        /// Sorts by the match type's name in descending text order (not by enum value), then by
        /// matched size (characters or tokens) descending, then by base score descending. It then
        /// numbers the matches "1", "2" and so on in that order. The result is the lazy ordered
        /// query over the same view model objects, so enumerating it again yields the same objects,
        /// in the same order, with their ids.
        /// </summary>
        private static IEnumerable<SubSegmentMatchViewModel> OrderedMatches(IEnumerable<SubSegmentMatchViewModel> matches, bool useCharacterCounts)
        {
            matches = matches.OrderByDescending(match => match.MatchType.ToString())
                .ThenByDescending(match =>
                {
                    if (useCharacterCounts)
                        return GetMatchCharacterCount(match.SearchResult);
                    return match.SearchResult.MatchTokenCount;
                })
                .ThenByDescending(match => match.SearchResult.ScoringResult.BaseScore);

            var matchCounter = 0;

            foreach (var match in matches)
            {
                match.MatchId = (++matchCounter).ToString();
            }

            return matches;
        }

        /// <summary>
        /// Returns 0 when the result, its translation unit, its source segment or the token list is
        /// null. Otherwise it takes MatchTokenCount tokens starting at MatchTokenIndex from the TM
        /// source segment and counts their characters with WordCounts, so a two-token match "big"
        /// and "cat" is ranked by its characters, not by its 2 tokens.
        /// </summary>
        private static int GetMatchCharacterCount(SubsegmentSearchResult searchResult)
        {
            if (searchResult == null || searchResult.MemoryTranslationUnit == null ||
                searchResult.MemoryTranslationUnit.SourceSegment == null ||
                searchResult.MemoryTranslationUnit.SourceSegment.Tokens == null)
            {
                return 0;
            }
            var sourceSegmentMatchedElements = new List<Token>();
            for (int i = 0; i < searchResult.MatchTokenCount; i++)
            {
                sourceSegmentMatchedElements.Add(searchResult.MemoryTranslationUnit.SourceSegment.Tokens[searchResult.MatchTokenIndex + i]);
            }

            return new WordCounts(sourceSegmentMatchedElements).Characters;
        }

        /// <summary>
        /// Builds one list row: the provider name and icon come from the cascade entry (empty and
        /// null when there is none). Three sets of inlines are made: the document source fragment,
        /// the TM source fragment and the TM target fragment. Only the document inlines receive the
        /// coverage bitmap; the TM ones pass null.
        /// </summary>
        private SubSegmentMatchViewModel GetMatchViewModel(IEditorTranslationResults translationResults, SubsegmentSearchResult result, BitArray documentSegmentCharsCovered)
        {
            var providerName = string.Empty;
            ImageSource providerImage = null;
            var provider = GetTranslationProvider(translationResults, result.CascadeEntryIndex);
            if (provider != null)
            {
                providerName = provider.Name;
                providerImage = GetProviderImageSource(provider);
            }

            // compute the formatting inlines for the source document segment
            var sourceDocumentSegmentFormattingInlines = SubsegmentMatchesUtil.GetFormattingInlines(result.QueryTokenIndex, result.QueryTokenCount, translationResults.GetTokenizedDocumentSourceSegment(result).Tokens, SourceDocumentFragmentMatchHighlightColor, out var sourceDocumentFragmentMatch, documentSegmentCharsCovered, ShowWhitespaceCharactersInfo);

            // compute the formatting inlines for the suggestion match segment
            var sourceTmSegmentFormattingInlines = SubsegmentMatchesUtil.GetFormattingInlines(result.MatchTokenIndex, result.MatchTokenCount, result.MemoryTranslationUnit.SourceSegment.Tokens, FragmentMatchHighlightColor, out var sourceTmFragment, null, ShowWhitespaceCharactersInfo);

            // compute the formatting inlines for the translated alternative
            var targetTmSegmentFormattingInlines = SubsegmentMatchesUtil.GetFormattingInlines(result.TranslationTokenIndex, result.TranslationTokenCount, result.MemoryTranslationUnit.TargetSegment.Tokens, FragmentMatchHighlightColor, out var targetTmFragment, null, ShowWhitespaceCharactersInfo);

            // MatchType is stored as the enum's name, which OrderedMatches later sorts on;
            // MatchScore is the result's base score.
            return new SubSegmentMatchViewModel(_loggerFactory.CreateLogger<SubSegmentMatchViewModel>(),_eventAggregator, _exceptionHandlingService, _terminologyViewerWrapper)
            {
                ActiveDocument = EditorService.ActiveDocument as ITranslatableDocument,
                EditorService = EditorService,
                SearchResult = result,
                ProviderName = providerName,
                ProviderImage = providerImage,
                SourceDocumentSegment = translationResults.GetTokenizedDocumentSourceSegment(result),
                SourceDocumentSegmentSpan = sourceDocumentSegmentFormattingInlines,
                MatchScore = result.ScoringResult.BaseScore,
                MatchType = result.MatchType.ToString(),
                SourceTmSegmentSpan = sourceTmSegmentFormattingInlines,
                TargetTmSegmentSpan = targetTmSegmentFormattingInlines,
                SourceTmFragment = sourceTmFragment,
                TargetTmFragment = targetTmFragment
            };
        }
        
        /// <summary>
        /// Returns null when the provider has no cascades; otherwise the result's CascadeEntryIndex
        /// selects the entry, and a null entry also yields null.
        /// </summary>
        private static ITranslationProvider GetTranslationProvider(IEditorTranslationResults translationResults, int cascadeEntryIndex)
        {
            if (!translationResults.TranslationProvider.HasCascades)
                return null;

            var entries = translationResults.TranslationProvider.TranslationSearchCascade.CascadeEntries;

            var providerEntry = entries[cascadeEntryIndex];
            return providerEntry?.TranslationProviderLanguageDirection.TranslationProvider;
        }

        /// <summary>
        /// Returns null when the provider has no UI factory, when the factory gives no display
        /// info, or when that info has no icon; otherwise it converts the icon for the view model.
        /// </summary>
        private ImageSource GetProviderImageSource(ITranslationProvider provider)
        {
            ImageSource imageSource = null;
            var factory = _translationProviderService.GetTranslationProviderFactoryUI(provider);

            if (factory == null)
            {
                return null;
            }

            var info = factory.GetDisplayInfo(provider.Uri, null);

            if (info != null)
            {
                imageSource = info.TranslationProviderIcon != null ? info.TranslationProviderIcon.ConvertToImageSource() : null;
            }

            return imageSource;
        }

        /// <summary>
        /// Hands null to each child's AddResults to reset it; every display path in this control
        /// calls this before showing new content.
        /// </summary>
        private void InitializeControlsContent()
        {
            subsegmentMatchesSourceDocumentSegmentContentControl.AddResults(null);
            subsegmentMatchesStatusbarContentControl.AddResults(null);
            subsegmentMatchesDataviewContentControl.AddResults(null);
        }

        /// <summary>
        /// Refreshes the whitespace flag from the window settings before the children are filled,
        /// so a setting changed since the last selection takes effect.
        /// </summary>
        private void SubsegmentMatchesDataviewContentControl_OnSubsegmentMatchSelectionChanged(object sender, SubSegmentMatchViewModel viewModel)
        {
            // Make sure the whitespace characters info is set from the preferences window (in case the user has changed the setting since the last match was selected)
            ShowWhitespaceCharactersInfo = (bool)_settings.ShowWhitespaceCharacters;

            subsegmentMatchesSourceDocumentSegmentContentControl.AddResults(viewModel);
            subsegmentMatchesStatusbarContentControl.AddResults(viewModel);

            // forward event to interested subscribers from outside of this control
            OnSubsegmentMatchSelectionChanged?.Invoke(this, viewModel);
        }

        /// <summary>
        /// The exception text is inserted into a formatted resource string, and this is the only
        /// message shown with the error icon.
        /// </summary>
        private void ShowFailure(string exceptionMessage)
        {
            subsegmentMatchesDataviewContentControl.UpdateInformationMessage(Visibility.Visible, ErrorImage.ConvertToImageSource(), string.Format(StringResources.FragmentMatchesViewPartControl_ShowFailure, exceptionMessage));
        }

        /// <summary>
        /// Also reached through AddSearching and the Searching and Started statuses.
        /// </summary>
        private void ShowSearching()
        {
            subsegmentMatchesDataviewContentControl.UpdateInformationMessage(Visibility.Visible, InfoImage.ConvertToImageSource(), StringResources.FragmentMatchesViewPartControl_ShowSearching);
        }

        /// <summary>
        /// Used when a completed search yields no displayable match after filtering.
        /// </summary>
        private void ShowNoMatchesFound()
        {
            subsegmentMatchesDataviewContentControl.UpdateInformationMessage(Visibility.Visible, InfoImage.ConvertToImageSource(), StringResources.FragmentMatchesViewPartControl_ShowNoMatchesFound);
        }

        /// <summary>
        /// Used when AddResults receives a null results object.
        /// </summary>
        private void ShowNoTranslationProvider()
        {
            subsegmentMatchesDataviewContentControl.UpdateInformationMessage(Visibility.Visible, InfoImage.ConvertToImageSource(),StringResources.FragmentMatchesViewPartControl_ShowNoTranslationProvider);
        }

        /// <summary>
        /// Used when every lookup result is a source-and-target context match.
        /// </summary>
        private void ShowOnlyContextMatchesFound()
        {
            subsegmentMatchesDataviewContentControl.UpdateInformationMessage(Visibility.Visible, InfoImage.ConvertToImageSource(), StringResources.FragmentMatchesViewPartControl_ShowOnlyContextMatchesFound);
        }
    }
}
