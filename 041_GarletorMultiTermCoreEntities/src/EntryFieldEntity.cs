/*
 * Represents a field value in an entry. Because a field can hold nested fields, it forms a tree,
 * and each node also carries references and transactions. Fields and References can be swapped out
 * through their setters, while Transactions is a fixed list filled in place.
 */
using System.Collections.Generic;

namespace Garletor.MultiTerm.Core.Entities {
    public class EntryFieldEntity {
        /// <summary>
        /// Fields and References have setters, so unlike Transactions they can be replaced by the
        /// caller, including with null.
        /// </summary>
        private List<EntryFieldEntity> _Fields = new List<EntryFieldEntity>();
        private List<EntryFieldsReference> _References = new List<EntryFieldsReference>();
        private readonly List<EntryTransactionEntity> _Transactions = new List<EntryTransactionEntity>();

        /// <summary>
        /// Null arguments leave the lists empty, and references always start empty.
        /// </summary>
        public EntryFieldEntity(IEnumerable<EntryFieldEntity> fields = null, IEnumerable<EntryTransactionEntity> transactions = null) {
            _Fields.AddPossibleNullRange(fields);
            _Transactions.AddPossibleNullRange(transactions);
        }

        public string Name {
            get;
            set;
        }

        public string Value {
            get;
            set;
        }

        public List<EntryFieldsReference> References {
            get {
                return _References;
            }

            set {
                _References = value;
            }
        }

        public int MultimediaId {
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

        public bool History {
            get;
            set;
        }

        public List<EntryFieldEntity> Fields {
            get {
                return _Fields;
            }

            set {
                _Fields = value;
            }
        }
    }
}
