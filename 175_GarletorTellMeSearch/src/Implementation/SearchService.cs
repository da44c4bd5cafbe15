/*
 * Turns a text query into trie lookups. Populate indexes each action under its keywords. Search
 * splits the query into words and intersects the matches, so an action must match every word.
 * Every word except the last must equal a whole indexed word, while the last may be a prefix.
 */
using System.Linq;
using System.Collections.Generic;
using Garletor.TellMe.Search;
using Garletor.TellMe.ProviderApi;

namespace Garletor.TellMe.Search.Implementation
{
    public class SearchService : ISearchService<AbstractTellMeAction>
    {
        private readonly ISearchCollection<AbstractTellMeAction> _searchCollection;

        public SearchService(ISearchCollection<AbstractTellMeAction> searchCollection)
        {
            _searchCollection = searchCollection;
        }
        public string Name => string.Empty;

        public bool IsAvailableForQuery(string query)
        {
            return true;
        }

        public void Populate(IEnumerable<AbstractTellMeAction> collection)
        {
            // A null collection is ignored instead of raising.
            if (collection == null)
                return;

            foreach (var action in collection)
            {
                _searchCollection.Insert(action.Keywords, action);
            }
        }

        public IEnumerable<AbstractTellMeAction> Search(string text)
        {
            // Null means no word has been searched yet, so the first result set is taken as it is
            // rather than intersected.
            IEnumerable<AbstractTellMeAction> results = null;
            var terms = text.SplitByWhiteSpace();
            // When splitting finds no words, nothing is returned.
            if (terms.Count == 0)
                return Enumerable.Empty<AbstractTellMeAction>();

            // For "open fi", this loop searches only "open" as an exact word. "fi" is handled
            // below as a prefix, so actions indexed under "file" or "find" also match.
            for (var i = 0; i < terms.Count - 1; i++)
            {
                var searchResult = _searchCollection.Search(terms[i]);
                results = results?.Intersect(searchResult) ?? searchResult;
            }

            // The last word is treated as a prefix.
            var suggestions = _searchCollection.SearchWithSuggestions(terms.LastOrDefault());
            results = results?.Intersect(suggestions) ?? suggestions;
            
            return results;
        }
    }
}
