using System.Collections.Generic;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Editor.TranslationResults
{

    /// <summary>
    /// Provides access to a translation provider's translation results
    /// </summary>
    public class TranslationResults
    {
        #region Fields

        /// <summary>
        /// Every property reads through to this object, so values reflect its state at the time of
        /// reading, not at construction.
        /// </summary>
        private readonly IEditorTranslationResults _editorTranslationResults;

        #endregion

        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="editorTranslationResults">For the current translation results object</param>
        public TranslationResults(IEditorTranslationResults editorTranslationResults)
        {
            _editorTranslationResults = editorTranslationResults;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// A description of the translation results status across the MT and TM results
        /// </summary>
        public string TranslationResultStatus
        {
            // Status is turned into text, so callers get its string form, not the Status value
            // itself.
            get { return _editorTranslationResults.Status.ToString(); }
        }

        /// <summary>
        /// The TM portion of the Translation Results.
        /// These results are of the same type as those returned by a TM search via the API
        /// </summary>
        public SegmentAndSubsegmentSearchResultsMerged LookupResults
        {
            get { return _editorTranslationResults.LookupResults; }
        }

        /// <summary>
        /// The cascading TM messages associated with these results
        /// </summary>
        public List<CascadeMessage> CascadeMessages
        {
            // Returned as the wrapped object provides it, with no copy made here.
            get { return _editorTranslationResults.CascadeMessages; }
        }
        #endregion
    }
}
