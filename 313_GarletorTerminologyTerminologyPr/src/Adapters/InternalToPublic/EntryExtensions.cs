/*
 * Converts an entry from the internal resources API into the public model, walking down through
 * its languages, terms, fields and transactions. Each language and term is created after its
 * parent object, so the child can hold a back-reference to the public parent that was just built.
 * A null input maps to null, and a null child collection stays null rather than becoming an empty
 * list.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Garletor.Terminology.TerminologyProvider.Core.Adapters.InternalToPublic
{
	[ExcludeFromCodeCoverage]
	internal static class EntryExtensions
	{
		public static Entry ToPublicEntry(this Garletor.TranslationResourcesApi.TB.Entry entry)
		{
			if (entry == null) return null;

			var publicEntry = new Entry
			                  {
			                  	Fields = entry.Fields?.Select(f => f.ToPublicField()).ToList(),
			                  	Id = entry.Id,
			                  	Transactions = entry.Transactions?.Select(t => t.ToPublicTranslation()).ToList(),
			                  };

			// Languages are assigned after the initializer because each language needs the
			// finished publicEntry as its ParentEntry, and that variable cannot be referenced
			// inside its own initializer.
			publicEntry.Languages = entry.Languages?.Select(l => l.ToPublicEntryLanguage(publicEntry)).ToList();

			return publicEntry;
		}

		/// <summary>
		/// Nested Fields are converted by calling this same method, so a field tree of any depth is
		/// copied level by level.
		/// </summary>
		public static EntryField ToPublicField(this Garletor.TranslationResourcesApi.TB.EntryField field)
		{
			if (field == null) return null;
			return new EntryField
			       {
			       	Fields = field.Fields?.Select(f => f.ToPublicField()).ToList(),
			       	Name = field.Name,
			       	Value = field.Value
			       };
		}

		public static EntryLanguage ToPublicEntryLanguage(this Garletor.TranslationResourcesApi.TB.EntryLanguage language, Entry parentEntry)
		{
			if (language == null) return null;

			var publicLanguage = new EntryLanguage
			                     {
			                     	Name = language.Name,
			                     	Fields = language.Fields?.Select(f => f.ToPublicField()).ToList(),
			                     	Locale = language.Locale,
			                     	ParentEntry = parentEntry
			                     };

			// Terms are set after creation for the same reason as entry languages: each
			// EntryTerm's ParentLanguage must point at this publicLanguage.
			publicLanguage.Terms = language.Terms?.Select(t => t.ToPublicTerm(publicLanguage)).ToList();

			return publicLanguage;
		}

		public static EntryTerm ToPublicTerm(this Garletor.TranslationResourcesApi.TB.EntryTerm term, EntryLanguage entryLanguage)
		{
			if (term == null) return null;

			return new EntryTerm
			                 {
			                 	Fields = term.Fields?.Select(f => f.ToPublicField()).ToList(),
			                 	ParentLanguage = entryLanguage,
			                 	Transactions = term.Transactions?.Select(t => t.ToPublicTranslation()).ToList(),
			                 	Value = term.Value,
			                 };
		}

		public static EntryTransaction ToPublicTranslation(this Garletor.TranslationResourcesApi.TB.EntryTransaction transaction)
		{
			if (transaction == null) return null;

			// Type is cast by its numeric value, so the public TransactionType is the member with
			// the same number as the internal one.
			return new EntryTransaction()
			       {
			       	Date = transaction.Date,
			       	Name = transaction.Name,
			       	Type = (TransactionType)transaction.Type
			       };
		}
	}
}
