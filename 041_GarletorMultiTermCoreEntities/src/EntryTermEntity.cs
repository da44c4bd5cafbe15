/*
 * Models one term in an entry index: its value, an old and an updated value, a deletion flag, and
 * term-level fields and transactions.
 */
using System.Collections.Generic;

namespace Garletor.MultiTerm.Core.Entities {
    public class EntryTermEntity {
        /// <summary>
        /// Both lists are owned here and read only through getters, and null constructor arguments
        /// leave them empty.
        /// </summary>
        private readonly List<EntryFieldEntity> _Fields = new List<EntryFieldEntity>();
        private readonly List<EntryTransactionEntity> _Transactions = new List<EntryTransactionEntity>();

        /// <summary>
        /// Value defaults to an empty string rather than null, while OldValue and UpdatedTerm start
        /// as null.
        /// </summary>
        public EntryTermEntity(string value = "", IEnumerable<EntryFieldEntity> fields = null,
                               IEnumerable<EntryTransactionEntity> transactions = null) {
            Value = value;
            _Fields.AddPossibleNullRange(fields);
            _Transactions.AddPossibleNullRange(transactions);
        }

        public string Value {
            get;
            set;
        }

        public string OldValue {
            get;
            set;
        }

        public string UpdatedTerm {
            get;
            set;
        }

        public bool IsDeleted {
            get;
            set;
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
    }
}
