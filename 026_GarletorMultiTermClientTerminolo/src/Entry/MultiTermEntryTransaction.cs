/*
 * Implements the transaction contract by storing the given EntryTransactionEntity and exposing
 * settable date, name and transaction type properties.
 */
using Garletor.MultiTerm.Core.Entities;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Entry
{
    internal class MultiTermEntryTransaction : IMultiTermEntryTransaction
    {
        private EntryTransactionEntity _transaction;

        public MultiTermEntryTransaction(EntryTransactionEntity transaction)
        {
            _transaction = transaction;
        }
        #region IEntryTransaction Members

        /// <summary>
        /// Each property here is a plain auto-property that keeps its default value until a caller
        /// sets it.
        /// </summary>
        public System.DateTime Date
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public TransactionType Type
        {
            get;
            set;
        }

        #endregion
    }
}
