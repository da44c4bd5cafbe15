/*
 * Contract for filling a search index from elements and querying it with text.
 */
using System.Collections.Generic;

namespace Garletor.TellMe.Search
{
    public interface ISearchService<T>
    {
        void Populate(IEnumerable<T> collection);

        IEnumerable<T> Search(string text);
    }
}
