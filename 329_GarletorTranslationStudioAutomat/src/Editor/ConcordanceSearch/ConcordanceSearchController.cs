using System.Collections.Generic;
using Garletor.Desktop.Platform;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Editor.ConcordanceSearch
{
    /// <summary>
    /// Wraps the editor's concordance search window; each call goes straight to that window.
    /// </summary>
    public class ConcordanceSearchController : IConcordanceSearchController
    {
        private readonly IConcordanceSearchWindow _concordanceSearchWindow;
        private readonly IEditorService _editorService;

        internal ConcordanceSearchController(IEditorService editorService)
        {
            // The window is read once here, so later calls use this same instance.
            _concordanceSearchWindow = editorService.ConcordanceSearchWindow;
            _editorService = editorService;
        }

        /// <summary>
        /// Returns the current search type (source or target)
        /// </summary>
        public ConcordanceSearchType SearchType
        {
            get
            {
                // The window exposes only a source flag, so any state other than source is
                // reported as Target.
                if (_concordanceSearchWindow.IsSourceSearch)
                {
                    return ConcordanceSearchType.Source;
                }
                return ConcordanceSearchType.Target;
            }
        }

        /// <summary>
        /// Gives the Concordance Search results window focus
        /// </summary>
        public void ActivateView()
        {
            // Passes false to ShowConcordanceSearchWindow when bringing the view forward.
            _editorService.ShowConcordanceSearchWindow(false);
        }

        /// <summary>
        /// Focuses the Concordance Search text box ready for typing
        /// </summary>
        public void FocusSearchTextBox()
        {
            _concordanceSearchWindow.FocusSearchTextBox();
        }

        /// <summary>
        /// Clears the Concordance Search text box
        /// </summary>
        public void Clear()
        {
            _concordanceSearchWindow.Clear();
        }

        /// <summary>
        /// Switches the search type to the given type (source or target) if it differs from the current one
        /// </summary>
        public void ToggleSearchType(ConcordanceSearchType searchType)
        {
            // The window only offers a toggle, so it is flipped only when the requested type
            // differs; an unconditional toggle would switch away from a type that is already set.
            if (searchType != SearchType)
            {
                _concordanceSearchWindow.ToggleSearchType();
            }
        }

        /// <summary>
        /// Tries to perform a search using the string provided
        /// </summary>
        /// <param name="text"></param>
        public void TryPerformSearch(string text)
        {
            // Search success is left to the window; nothing is returned here.
            _concordanceSearchWindow.TryPerformSearch(text);
        }

        /// <summary>
        /// Returns the results of the current Concordance search
        /// </summary>
        /// <returns>The current search results, or null if there are none</returns>
        public ConcordanceSearchResults TryGetCurrentSearchResults()
        {
            var concordanceSearchResults = _concordanceSearchWindow.CurrentConcordanceSearchResults;
            if (concordanceSearchResults == null)
            {
                // Null means no search has run yet, so callers must check before reading the
                // results.
                return null;
            }

            return new ConcordanceSearchResults(concordanceSearchResults);
        }

        /// <summary>
        /// Checks whether the current search result list contains a result at the given position
        /// </summary>
        public bool HasSearchResult(int rowNumber)
        {
            // Whether the row number counts from zero or one is set by the window.
            return _concordanceSearchWindow.HasSearchResultN(rowNumber);
        }

        /// <summary>
        /// Selects a concordance search result at the given position in the list
        /// </summary>
        public void SelectSearchResult(int rowNumber)
        {
            // Passes false to the window's selection call.
            _concordanceSearchWindow.SelectSearchResultN(rowNumber, false);
        }
    }

    /// <summary>
    /// Concordance search results
    /// </summary>
    public class ConcordanceSearchResults
    {
        /// <summary>
        /// Properties read through to this object on each access rather than copying values at
        /// construction.
        /// </summary>
        private readonly IConcordanceSearchResults _concordanceSearchResults;

        internal ConcordanceSearchResults(IConcordanceSearchResults concordanceSearchResults)
        {
            _concordanceSearchResults = concordanceSearchResults;
        }

        /// <summary>
        /// Text of the search without any XML tags
        /// </summary>
        public string SearchText => _concordanceSearchResults.SearchText;

        /// <summary>
        /// The search type (source or target)
        /// </summary>
        public ConcordanceSearchType SearchType
        {
            get
            {
                // Mode 0 is taken as a source search and any other value as target.
                if (_concordanceSearchResults.Mode == 0)
                {
                    return ConcordanceSearchType.Source;
                }
                return ConcordanceSearchType.Target;
            }
        }

        /// <summary>
        /// Results of the Concordance search
        /// </summary>
        public SearchResults LookupResults => _concordanceSearchResults.LookupResults;

        /// <summary>
        /// Cascade messages from the Concordance search
        /// </summary>
        public IEnumerable<CascadeMessage> CascadeMessages => _concordanceSearchResults.CascadeMessages;
    }
}
