using System;
using System.Collections.Generic;
using System.Linq;
using PublicEntries = MideLix.API.TranslationResources.Terminology.Entries;

namespace Garletor.TranslationResourcesApi.TB.ApiAdapters.Public
{
	/// <summary>
	/// Public API extension methods used to convert objects from the Termbase to their equivalent on the Public API.
	/// </summary>
	public static class EntryExtensions
	{
		/// <summary>
		/// Converts an Internal termbase entry to a Public API entry.
		/// </summary>
		/// <param name="entry">The internal termbase entry.</param>
		/// <returns>The Public API entry.</returns>
		public static PublicEntries.Entry ToPublicEntry(this Entry entry)
		{
			// Entry converters have no null checks, so a null entry or any null nested list
			// throws.
			var publicEntry = new PublicEntries.Entry
								  {
									  Id = entry.Id,
									  Fields = entry.Fields.ToPublicEntryFields(),
									  Transactions = entry.Transactions.ToPublicEntryTransactions()
								  };
			// Languages are built after the entry exists because each public language keeps a back
			// reference to this entry as its parent.
			publicEntry.Languages = entry.Languages.ToPublicEntryLanguages(publicEntry);
			return publicEntry;
		}

		/// <summary>
		/// Converts an Internal entry fields collection to a Public API entry fields collection.
		/// </summary>
		/// <param name="fields">The internal termbase entry field.</param>
		/// <returns>The Public API entry fields collection.</returns>
		public static IList<PublicEntries.EntryField> ToPublicEntryFields(this IList<EntryField> fields)
		{
			// Nested fields are converted recursively, so a field tree is copied to its full
			// depth.
			return fields.Select(field => field.ToPublicEntryField()).ToList();
		}

		/// <summary>
		/// Converts an Internal entry field to a Public API entry field.
		/// </summary>
		/// <param name="entryField">The internal termbase entry field.</param>
		/// <returns>The Public API entry field.</returns>
		public static PublicEntries.EntryField ToPublicEntryField(this EntryField entryField)
		{
			return new PublicEntries.EntryField
					   {
						   Fields = entryField.Fields.ToPublicEntryFields(),
						   Name = entryField.Name,
						   Value = entryField.Value
					   };
		}

		/// <summary>
		/// Converts an Internal collection of entry languages to a Public API collection of entry languages.
		/// </summary>
		/// <param name="entryLanguages">The internal termbase collection of entry languages.</param>
		/// <param name="parentEntry">The parent entry.</param>
		/// <returns>The Public API collection of entry languages.</returns>
		public static IList<PublicEntries.EntryLanguage> ToPublicEntryLanguages(this IList<EntryLanguage> entryLanguages, PublicEntries.Entry parentEntry)
		{
			// Every language in the list is given the same parent entry object.
			return entryLanguages.Select(language => language.ToPublicEntryLanguage(parentEntry)).ToList();
		}

		/// <summary>
		/// Converts an Internal entry language to a Public API entry language.
		/// </summary>
		/// <param name="entryLanguage">The internal termbase entry language.</param>
		/// <param name="parentEntry">The parent entry.</param>
		/// <returns>The Public API entry language.</returns>
		public static PublicEntries.EntryLanguage ToPublicEntryLanguage(this EntryLanguage entryLanguage, PublicEntries.Entry parentEntry)
		{
			var publicEntryLanguage = new PublicEntries.EntryLanguage
										  {
											  Fields = entryLanguage.Fields.ToPublicEntryFields(),
											  Name = entryLanguage.Name,
											  LanguageIsoCode = (string)entryLanguage.Locale,
											  ParentEntry = parentEntry
										  };
			// Terms are built after the language object so each term can point back to it as its
			// parent language.
			publicEntryLanguage.Terms = entryLanguage.Terms.ToPublicEntryTerms(publicEntryLanguage);
			return publicEntryLanguage;
		}

		/// <summary>
		/// Converts an Internal collection of entry terms to a Public API collection of entry languages.
		/// </summary>
		/// <param name="entryTerms">The internal termbase collection of entry terms.</param>
		/// <param name="parentEntryLanguage">The parent entry language.</param>
		/// <returns>The Public API collection of entry terms.</returns>
		public static IList<PublicEntries.EntryTerm> ToPublicEntryTerms(this IList<EntryTerm> entryTerms, PublicEntries.EntryLanguage parentEntryLanguage)
		{
			// Every term in the list is given the same parent language object.
			return entryTerms.Select(entryTerm => entryTerm.ToPublicEntryTerm(parentEntryLanguage)).ToList();
		}

		/// <summary>
		/// Converts an Internal entry term to a Public API entry term.
		/// </summary>
		/// <param name="entryTerm">The internal termbase entry term.</param>
		/// <param name="parentEntryLanguage">The parent entry language.</param>
		/// <returns>The Public API entry term.</returns>
		public static PublicEntries.EntryTerm ToPublicEntryTerm(this EntryTerm entryTerm, PublicEntries.EntryLanguage parentEntryLanguage)
		{
			return new PublicEntries.EntryTerm
					   {
						   Fields = entryTerm.Fields.ToPublicEntryFields(),
						   ParentLanguage = parentEntryLanguage,
						   Transactions = entryTerm.Transactions.ToPublicEntryTransactions(),
						   Value = entryTerm.Value
					   };
		}

		/// <summary>
		/// Converts an Internal collection of entry transactions to a Public API collection of entry transactions.
		/// </summary>
		/// <param name="entryTransactions">The internal termbase collection of entry transactions.</param>
		/// <returns>The Public API collection of entry transactions.</returns>
		public static IList<PublicEntries.EntryTransaction> ToPublicEntryTransactions(this IList<EntryTransaction> entryTransactions)
		{
			return entryTransactions.Select(transaction => transaction.ToPublicEntryTransaction()).ToList();
		}

		/// <summary>
		/// Converts an Internal entry transaction to a Public API entry transaction.
		/// </summary>
		/// <param name="entryTransaction">The internal termbase entry transaction.</param>
		/// <returns>The Public API entry language.</returns>
		public static PublicEntries.EntryTransaction ToPublicEntryTransaction(this EntryTransaction entryTransaction)
		{
			// Date, name and type are copied one to one; the type goes through a strict mapping.
			return new PublicEntries.EntryTransaction
					   {
						   Date = entryTransaction.Date,
						   Name = entryTransaction.Name,
						   Type = GetInternalTransactionType(entryTransaction.Type)
					   };
		}

		/// <summary>
		/// Get the equivalent Public API TransactionType for an internal termbase TransactionType.
		/// </summary>
		/// <param name="type">The internal termbase transaction type.</param>
		/// <returns>The equivalent Public API TransactionType.</returns>
		private static PublicEntries.TransactionType GetInternalTransactionType(TransactionType type)
		{
			// Only modification and origination exist; any other value throws
			// ArgumentOutOfRangeException.
			switch (type)
			{
				case TransactionType.Modification:
					return PublicEntries.TransactionType.Modification;
				case TransactionType.Origination:
					return PublicEntries.TransactionType.Origination;
				default:
					throw new ArgumentOutOfRangeException(nameof(type));
			}
		}
	}
}
