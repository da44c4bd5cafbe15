/*
 * One search hit: a score, the matched text and the id of its entry.
 */
namespace Garletor.MultiTerm.Core.Entities {
    public class SearchResultEntity {
        public int Score {
            get;
            set;
        }

        public string Text {
            get;
            set;
        }

        public int EntryId {
            get;
            set;
        }
    }
}
