/*
 * Maps a public terminology entry into the internal Entry graph, recursing from entry to fields,
 * transactions and languages, from languages to terms, and into nested fields. A null object maps
 * to null, and a null list maps to an empty list. Languages get a reference back to their entry
 * and terms a reference back to their language. For that reason each parent is built first and its
 * child collection is assigned afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.TranslationResourcesApi.TB.ApiAdapters.Public;
using PublicEntries = MideLix.API.TranslationResources.Terminology.Entries;

namespace Garletor.TranslationResourcesApi.TB.ApiAdapters.Internal
{
    public static class EntryExtensions
    {
        public static Entry ToInternalEntry(this PublicEntries.Entry entry)
        {
            if (entry == null) return null;

            var internalEntry = new Entry
            {
                Id = entry.Id,
                Fields = entry.Fields.ToInternalEntryFields(),
                Transactions = entry.Transactions.ToInternalEntryTransactions()
            };

            // Assigned after construction so that internalEntry already exists and can be passed
            // to each language as its parent.
            internalEntry.Languages = entry.Languages.ToInternalEntryLanguages(internalEntry);
            return internalEntry;
        }

        public static IList<EntryField> ToInternalEntryFields(this IList<PublicEntries.EntryField> fields)
        {
            // A null list becomes an empty list, while null items inside a list become null
            // elements.
            if (fields == null)
                return new List<EntryField>();

            return fields.Select(field => ToInternalEntryField(field)).ToList();
        }

        public static EntryField ToInternalEntryField(this PublicEntries.EntryField entryField)
        {
            if (entryField == null)
                return null;

            return new EntryField
            {
                Fields = entryField.Fields.ToInternalEntryFields(),
                Name = entryField.Name,
                Value = entryField.Value
            };
        }

        public static IList<EntryLanguage> ToInternalEntryLanguages(this IList<PublicEntries.EntryLanguage> entryLanguages, Entry parentEntry)
        {
            if (entryLanguages == null)
                return new List<EntryLanguage>();

            return entryLanguages.Select(language => language.ToInternalEntryLanguage(parentEntry)).ToList();
        }

        public static EntryLanguage ToInternalEntryLanguage(this PublicEntries.EntryLanguage entryLanguage, Entry parentEntry)
        {
            if (entryLanguage == null)
                return null;

            var internalEntryLanguage = new EntryLanguage
            {
                Fields = entryLanguage.Fields.ToInternalEntryFields(),
                Name = entryLanguage.Name,
                Locale = entryLanguage.LanguageIsoCode,
                ParentEntry = parentEntry
            };

            // Same pattern as the entry: the language object is created first so that each term
            // can point back to it.
            internalEntryLanguage.Terms = entryLanguage.Terms.ToInternalEntryTerms(internalEntryLanguage);
            return internalEntryLanguage;
        }

        public static IList<EntryTerm> ToInternalEntryTerms(this IList<PublicEntries.EntryTerm> entryTerms, EntryLanguage parentEntryLanguage)
        {
            if (entryTerms == null)
                return new List<EntryTerm>();

            return entryTerms.Select(entryTerm => entryTerm.ToInternalEntryTerm(parentEntryLanguage)).ToList();
        }

        public static EntryTerm ToInternalEntryTerm(this PublicEntries.EntryTerm entryTerm, EntryLanguage parentEntryLanguage)
        {
            if (entryTerm == null)
                return null;

            return new EntryTerm
            {
                Fields = entryTerm.Fields.ToInternalEntryFields(),
                ParentLanguage = parentEntryLanguage,
                Transactions = entryTerm.Transactions.ToInternalEntryTransactions(),
                Value = entryTerm.Value
            };
        }

        public static IList<EntryTransaction> ToInternalEntryTransactions(this IList<PublicEntries.EntryTransaction> entryTransactions)
        {
            if (entryTransactions == null)
                return new List<EntryTransaction>();

            // Each transaction maps on its own; a null item stays null in the list.
            return entryTransactions.Select(transaction => transaction.ToInternalEntryTransaction()).ToList();
        }

        public static EntryTransaction ToInternalEntryTransaction(this PublicEntries.EntryTransaction entryTransaction)
        {
            if (entryTransaction == null)
                return null;

            return new EntryTransaction
            {
                Date = entryTransaction.Date,
                Name = entryTransaction.Name,
                Type = GetInternalTransactionType(entryTransaction.Type)
            };
        }

        private static TransactionType GetInternalTransactionType(PublicEntries.TransactionType type)
        {
            // Only Modification and Origination are mapped. Any other value throws
            // ArgumentOutOfRangeException, which escapes from ToInternalEntry and fails the whole
            // entry.
            switch (type)
            {
                case PublicEntries.TransactionType.Modification:
                    return TransactionType.Modification;
                case PublicEntries.TransactionType.Origination:
                    return TransactionType.Origination;

                default:
                    throw new ArgumentOutOfRangeException("type");
            }
        }
    }
}
