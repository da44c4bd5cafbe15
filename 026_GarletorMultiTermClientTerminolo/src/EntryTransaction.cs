/*
 * Adapts a term's transaction entity to the provider's transaction interface. It keeps the entity
 * it was built from alongside settable date, name and type properties.
 */
using System;
using Garletor.MultiTerm.Client.TerminologyProvider;
using Garletor.MultiTerm.Core.Entities;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    class EntryTransaction : IEntryTransaction
    {
        private EntryTransactionEntity t;

        public EntryTransaction(EntryTransactionEntity t)
        {
            this.t = t;
        }

        #region ITerminologyStoreEntryTransaction Members

        public DateTime Date { get; set; }

        public string Name { get; set; }

        public TransactionType Type { get; set; }

        #endregion
    }
}
