/*
 * Contract for a keyword-indexed collection that answers exact-word and prefix lookups and
 * enumerates its stored elements.
 */
using System.Collections.Generic;

namespace Garletor.TellMe.Search
{
    public interface ISearchCollection<T> :IEnumerable<T>
    {
        void Insert(IEnumerable<string> keywords, T element);

        IEnumerable<T> Search(string term);
         
        IEnumerable<T> SearchWithSuggestions(string characters);
    }
}
