/*
 * A list of search hits, together with the index and expression that were searched.
 */
using System.Collections.Generic;

namespace Garletor.MultiTerm.Core.Entities {
    public class SearchResultsEntity : List<SearchResultEntity> {
        public string Index {
            get;
            set;
        }

        public string Expression {
            get;
            set;
        }
    }
}
