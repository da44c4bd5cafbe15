/*
 * Models one termbase entry as an id plus entry-level fields, its indexes and its transactions.
 * Each of the three lists is created and owned by the entry and is exposed through a getter only.
 * Callers fill the lists in place or pass sequences to the constructor.
 */
using System.Collections.Generic;

namespace Garletor.MultiTerm.Core.Entities {
    public class EntryEntity {
        /// <summary>
        /// These lists are never replaced, so any reference a caller takes from Fields, Indexes or
        /// Transactions stays the entry's live list.
        /// </summary>
        private readonly List<EntryFieldEntity> _Fields = new List<EntryFieldEntity>();
        private readonly List<EntryIndexEntity> _Indexes = new List<EntryIndexEntity>();
        private readonly List<EntryTransactionEntity> _Transactions = new List<EntryTransactionEntity>();

        public EntryEntity() {
        }

        /// <summary>
        /// Null sequences add nothing, so each list stays non-null. AlternativeId starts as an
        /// empty string here, whereas the parameterless constructor leaves it null.
        /// </summary>
        public EntryEntity(int id, IEnumerable<EntryFieldEntity> fields = null, IEnumerable<EntryIndexEntity> indexes = null,
                           IEnumerable<EntryTransactionEntity> transactions = null) {
            Id = id;
            _Fields.AddPossibleNullRange(fields);
            _Indexes.AddPossibleNullRange(indexes);
            _Transactions.AddPossibleNullRange(transactions);
            AlternativeId = string.Empty;
        }

        public int Id {
            get;
            set;
        }

        public int EntryClass {
            get;
            set;
        }

        public List<EntryIndexEntity> Indexes {
            get {
                return _Indexes;
            }
        }

        public List<EntryTransactionEntity> Transactions {
            get {
                return _Transactions;
            }
        }

        public List<EntryFieldEntity> Fields {
            get {
                return _Fields;
            }
        }

        public string AlternativeId {
            get;
            set;
        }
    }
}
