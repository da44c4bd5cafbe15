/*
 * Searches one termbase provider for a term and returns its first hit whose text equals the term,
 * ignoring case, or null.
 */
using Garletor.ProjectApi.Translation.Api;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationResourcesApi.TB.Search;
using System.Linq;

namespace Garletor.TranslationStudio.Editor.Util
{
    internal static class TermSearchUtility
    {
        public static TermHit SearchTerm(ITermbaseProvider provider, string term, string source, string target)
        {
            ITerminologySearch termLookup = provider.GetTermLookup();

            // limit search to current termbase
            termLookup.TermbaseContextList = termLookup.TermbaseContextList
                .Where(ctx => ctx.Termbase == provider.ActiveTermbase).ToList();

            // Exact-term mode between the given source and target languages.
            termLookup.SearchMode = SearchMode.ExactTerm;
            termLookup.Source = source;
            termLookup.Target = target;
            termLookup.MatchIndexes = true;

            var hits = termLookup.SearchTerm(term);

            // Hits are checked again even in exact mode. For example, searching "Cat" accepts a
            // hit "cat" but not "cats", and the first such hit in result order wins.
            foreach (var hit in hits)
            {
                if (hit.Text.Equals(term, System.StringComparison.OrdinalIgnoreCase))
                {
                    return hit;
                }
            }

            // Reached when there are no hits or none match.
            return null;
        }

    }
}
