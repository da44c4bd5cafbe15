using Garletor.LanguagePlatform.TranslationMemory;

namespace OpenAI.Provider.Model
{
    /// <summary>
    /// Index ties these results to a position chosen by the caller.
    /// </summary>
    public class SearchTaskResults
    {
        /// <summary>
        /// Gets or sets the index of the search result.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Gets or sets the search results.
        /// </summary>
        public SearchResults SearchResults { get; set; }
    }
}
