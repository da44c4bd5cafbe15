using System;
using System.Diagnostics.CodeAnalysis;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Events;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Editor.TranslationResults
{
    /// <summary>
    /// Provides the Translation Results Engine with a programmable interface. 
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2216:DisposableTypesShouldDeclareFinalizer")]
    public class TranslationResultsController : ITranslationResultsController
    {
        public event EventHandler TranslationFinished;

        #region Private fields

        private readonly IEditorService _editorService;
        private readonly ITranslationMemoryWindow _translationMemoryWindow;
        private readonly IEventAggregator _eventAggregator;
        #endregion

        #region Construction

        /// <summary>
        /// The memory window is read from the editor service once and kept. Later changes to the
        /// service's window are not picked up.
        /// </summary>
        internal TranslationResultsController(IEditorService editorService)
        {
            _editorService = editorService;
            _translationMemoryWindow = _editorService.TranslationMemoryWindow;
           _eventAggregator = StudioPluginManager.Resolve<IEventAggregator>();

           // Runs after all fields are set because the handler reads them. The handler is never
           // removed, so the window keeps this controller reachable.
           SubscribeToEvents();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Indicates whether there is a valid set of translation results available
        /// </summary>
        public bool HasTranslationResults
        {
            get
            {
                return _translationMemoryWindow.HasResults;
            }
        }

        /// <summary>
        /// Displays the Translation Results Window.
        /// </summary>
        public void ShowTranslationResultsWindow()
        {
            ApiUsageTracker.TrackEvent("TranslationResultsController.ShowTranslationResultsWindow", typeof(TranslationResultsController).FullName);
            // The view part is named only by this string, so it must match exactly. Publishing the
            // event opens the window without a direct reference to it.
            _eventAggregator.Publish(new EditorShowViewPartEvent("EditorView.TranslationMemoryViewPart"));
        }


        /// <summary>
        /// Indicates whether the specified search result is available
        /// </summary>
        /// <param name="rowNumber">The 1-indexed row number of the desired search result.</param>
        /// <returns><c>true</c> if a search result exists at the specified index.</returns>
        public bool HasSearchResult(int rowNumber)
        {
            ApiUsageTracker.TrackEvent("TranslationResultsController.HasSearchResult", typeof(TranslationResultsController).FullName);
            // rowNumber is passed through unchanged as a 1-based index. No range check is made
            // here.
            return _translationMemoryWindow.HasSearchResultN(rowNumber);
        }

        /// <summary>
        /// Selects a Search Result for the current active segment
        /// </summary>
        /// <param name="rowNumber">The 1-index row number of the desired search result.</param>
        /// <param name="applyToActiveSegment">If true, the selected result will be applied to the active segment. If false, it will just be selected.</param>
        public void SelectSearchResult(int rowNumber, bool applyToActiveSegment)
        {
            ApiUsageTracker.TrackEvent("TranslationResultsController.SelectSearchResult", typeof(TranslationResultsController).FullName);
            // rowNumber is 1-based and passed through unchanged. When applyToActiveSegment is
            // false, the result is only selected.
            _translationMemoryWindow.SelectSearchResultN(rowNumber, applyToActiveSegment);
        }

        /// <summary>
        /// Get a current set of translation results if they exist or null if not.
        /// </summary>
        /// <returns></returns>
        public TranslationResults TryGetCurrentTranslationResults()
        {
            ApiUsageTracker.TrackEvent("TranslationResultsController.TryGetCurrentTranslationResults", typeof(TranslationResultsController).FullName);
            // HasResults is checked first so callers get null, not a wrapper over absent results.
            // Each call builds a new wrapper.
            return !_translationMemoryWindow.HasResults ? null : new TranslationResults(_translationMemoryWindow.EditorTranslationResults);
        }


        #endregion

        private void SubscribeToEvents()
        {
            // Re-raises the window's event with this controller passed to Raise. The window's
            // sender and event args are not forwarded.
            _translationMemoryWindow.TranslationFinished += (s, e) => TranslationFinished?.Raise(this);
        }
    }
}
