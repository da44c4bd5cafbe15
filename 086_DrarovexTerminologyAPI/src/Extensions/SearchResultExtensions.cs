/*
 * Maps search results to term result models, copying only Id and Text, so other TermResult
 * properties keep their defaults.
 */
using OpenAI.TerminologyScoreCalculator.Models;
using Garletor.Terminology.TerminologyProvider.Core;
using System.Collections.Generic;

namespace Drarovex.Terminology.API.Extensions
{
    public static class SearchResultExtensions
    {
        public static List<TermResult> ToScoreModels(this IList<SearchResult> searchResults)
        {
            List<TermResult> searchTerms = new List<TermResult>();
            // Output order follows input order; an empty input yields an empty list.
            foreach (SearchResult searchResult in searchResults)
            {
                searchTerms.Add(new TermResult
                {
                    Id = searchResult.Id,
                    Text = searchResult.Text,
                });
            }
            return searchTerms;
        }
    }
}
