/*
 * Contract for a single search call that returns results for text between a source and a
 * destination language.
 */
using System.Collections.Generic;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    internal interface ISearch
    {
        IList<SearchResult> Search(string text, ILanguage source, ILanguage destination, int maxResultsCount, int startingId, SearchMode mode);
    }
}
