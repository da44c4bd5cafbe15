/*
 * Records one transaction of a given type, with a name, date and edit flag. It can hold nested
 * transactions in a list owned by the instance.
 */
using System;
using System.Collections.Generic;

namespace Garletor.MultiTerm.Core.Entities {
    public class EntryTransactionEntity {
        /// <summary>
        /// The list has no setter, so nested transactions are added in place.
        /// </summary>
        private readonly List<EntryTransactionEntity> _Transactions = new List<EntryTransactionEntity>();

        public EntryTransactionEntity() {
        }

        public TransactionType Type {
            get;
            set;
        }

        public List<EntryTransactionEntity> Transactions {
            get {
                return _Transactions;
            }
        }

        public string Name {
            get;
            set;
        }

        public DateTime Date {
            get;
            set;
        }

        public bool IsEdited {
            get;
            set;
        }
    }
}
