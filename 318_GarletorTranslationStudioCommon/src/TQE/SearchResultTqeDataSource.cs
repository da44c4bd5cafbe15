/*
 * Serves TQE values from a metadata dictionary. It has no earlier generation, so GetPrevious
 * returns null and a reader walking the chain stops here.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Common.TQE
{
    internal class SearchResultTqeDataSource : ITqeDataSource
    {
        private readonly Dictionary<string, object> _metaData;

        public SearchResultTqeDataSource(Dictionary<string, object> metaData)
        {
            _metaData = metaData;
        }

        public string GetData(string id)
        {
            // A missing key leaves data null and returns null; a value that isn't a string makes
            // the cast throw.
            _metaData.TryGetValue(id, out var data);
            return (string) data;
        }

        public ITqeDataSource GetPrevious()
        {
            return null;
        }
    }
}
