/*
 * Converts a public Entry tree into the TranslationResourcesApi.TB entry model. ToInternalEntry
 * drives the walk: it maps entry fields and transactions, then languages, and each language maps
 * its own fields and then its terms. Parent links come from passing the newly built internal
 * object down, so each internal language points at its internal entry and each term at its
 * internal language. A null input at any level yields null, and a null element in a list becomes a
 * null element in the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.Terminology.TerminologyProvider.Core.Adapters.PublicToInternal
{
    internal static class EntryExtensions
    {
        public static TranslationResourcesApi.TB.Entry ToInternalEntry(this Entry publicEntry)
        {
            if (publicEntry == null)
            {
                return null;
            }

            // Fields is read without a null check here and must be non-null; the public Entry
            // constructor starts it as an empty list.
            var internalEntry = new TranslationResourcesApi.TB.Entry
            {
                Fields = publicEntry.Fields.Select(f => f.ToInternalField()).ToList(), Id = publicEntry.Id
                , Transactions = ToInternalTransaction(publicEntry.Transactions)
            };
            // Languages are mapped after the initializer so each can receive this internal entry
            // as ParentEntry; like Fields, Languages must be non-null.
            internalEntry.Languages = publicEntry.Languages.Select(l => l.ToInternalLanguage(internalEntry)).ToList();

            return internalEntry;
        }

        public static TranslationResourcesApi.TB.EntryField ToInternalField(this EntryField publicField)
        {
            if (publicField == null)
            {
                return null;
            }


            // Recurses into nested fields; a null nested list stays null instead of becoming an
            // empty list.
            return new TranslationResourcesApi.TB.EntryField
            {
                Fields = publicField.Fields?.Select(f => f.ToInternalField()).ToList(),
                Name = publicField.Name, Value = publicField.Value
            };
        }

        public static TranslationResourcesApi.TB.EntryLanguage ToInternalLanguage(this EntryLanguage publicLanguage,
            TranslationResourcesApi.TB.Entry parentEntry)
        {
            if (publicLanguage == null)
            {
                return null;
            }

            var internalEntryLanguage = new TranslationResourcesApi.TB.EntryLanguage
            {
                Name = publicLanguage.Name, Fields = publicLanguage.Fields?.Select(f => f.ToInternalField()).ToList(),
                Locale = publicLanguage.Locale, ParentEntry = parentEntry
            };

            // Terms are mapped only once the language object exists, so each term's ParentLanguage
            // is this internal language.
            internalEntryLanguage.Terms = publicLanguage.Terms?.Select(t => t.ToInternalTerm(internalEntryLanguage)).ToList();
            return internalEntryLanguage;
        }

        public static TranslationResourcesApi.TB.EntryTerm ToInternalTerm(this EntryTerm publicTerm,
                                                                          TranslationResourcesApi.TB.EntryLanguage internalEntryLanguage)
        {
            if (publicTerm == null)
            {
                return null;
            }

            // Unlike language fields, term Fields has no null-conditional and must be non-null.
            return new TranslationResourcesApi.TB.EntryTerm
            {
                Fields = publicTerm.Fields.Select(f => f.ToInternalField()).ToList(),
                ParentLanguage = internalEntryLanguage, Transactions = ToInternalTransaction(publicTerm.Transactions),
                Value = publicTerm.Value
            };
        }

        public static IList<TranslationResourcesApi.TB.EntryTransaction>
            ToInternalTransaction(IList<EntryTransaction> publicTransactions)
        {
            var transactions = new List<TranslationResourcesApi.TB.EntryTransaction>();
            // Always returns a list, empty for null or empty input, so callers never get null from
            // here.
            if (publicTransactions == null || publicTransactions.Count == 0)
            {
                return transactions;
            }

            foreach(var publicTransaction in publicTransactions)
            {
                // The enum cast maps by underlying number, not by name, so both TransactionType
                // enums must keep matching values; a public value of 2 becomes internal value 2.
                var internalTransaction = new TranslationResourcesApi.TB.EntryTransaction
                {
                    Date = publicTransaction.Date,
                    Name = publicTransaction.Name,
                    Type = (TranslationResourcesApi.TB.TransactionType)publicTransaction.Type
                };

                transactions.Add(internalTransaction);
            }

            return transactions;
        }
    }
}
