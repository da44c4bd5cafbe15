/*
 * Translates MultiTerm transaction entities into the terminology provider's EntryTransaction
 * objects. It copies the date and name, and maps the transaction type through a switch that
 * accepts only two values.
 */
using System;
using Garletor.MultiTerm.Core.Entities;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Entry
{
    internal static class Converter
    {
        #region Entry History

        /// <summary>
        /// Builds a new EntryTransaction from the entity. If the entity's Type is neither
        /// Origination nor Modification, ConvertTransactionType throws, so no object is returned
        /// and the ArgumentException reaches the caller.
        /// </summary>
        internal static Garletor.Terminology.TerminologyProvider.Core.EntryTransaction ConvertTransactions(EntryTransactionEntity t)
        {
            return new Garletor.Terminology.TerminologyProvider.Core.EntryTransaction
                                {
                                    Date = t.Date,
                                    Name = t.Name,
                                    Type = ConvertTransactionType(t.Type),
                                };
        }

        /// <summary>
        /// Only Origination and Modification have a counterpart here. Any other transaction type throws
        /// ArgumentException.
        /// </summary>
        internal static Garletor.Terminology.TerminologyProvider.Core.TransactionType ConvertTransactionType(Core.Entities.TransactionType transactionType)
        {
            switch (transactionType)
            {
                case TransactionType.Origination:
                    return Garletor.Terminology.TerminologyProvider.Core.TransactionType.Origination;

                case TransactionType.Modification:
                    return Garletor.Terminology.TerminologyProvider.Core.TransactionType.Modification;

                default:
                    throw new ArgumentException("Unknown enum value,", "transactionType");
            }
        }

        #endregion
    }
}
