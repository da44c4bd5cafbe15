/*
 * Wraps a loaded entry entity and its raw XML in the provider's entry model, and lets a filter be
 * run over the terms of the source language. Each MultiTermEntryLanguage built here is given this
 * entry. Its terms later read XmlContent through that link when they are filtered, so XmlContent
 * must hold the entry's XML.
 */
using System.Linq;
using Garletor.MultiTerm.Client.TerminologyProvider.Termbase;
using Garletor.MultiTerm.Core.Entities;
using Garletor.MultiTerm.Core.Utilities;
using Garletor.MultiTerm.Core.XmlProcessor;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Entry
{
    internal class MultiTermEntry : Garletor.Terminology.TerminologyProvider.Core.Entry
    {
        public string XmlContent
        {
            get;
            private set;
        }

        /// <summary>
        /// A collection that is null on the entity stays null here, because each Select is guarded
        /// by ?.; an empty collection becomes an empty list.
        /// </summary>
        public MultiTermEntry(string xmlString, EntryEntity entity)
        {
            this.XmlContent = xmlString;
            this.Id = entity.Id;
            this.Fields = entity.Fields?.Select<EntryFieldEntity, EntryField>((EntryFieldEntity f) => new MultiTermEntryField(f))?.ToList<EntryField>();
            this.Languages = entity.Indexes?.Select<EntryIndexEntity, EntryLanguage>((EntryIndexEntity idx) => new MultiTermEntryLanguage(this, idx))?.ToList<EntryLanguage>();
            this.Transactions = entity.Transactions?.Select<EntryTransactionEntity, EntryTransaction>((EntryTransactionEntity t) => Converter.ConvertTransactions(t))?.ToList<EntryTransaction>();
        }

        public bool ApplyFilter(IFilterDefinition filter, ILanguage source, ILanguage target)
        {
            bool anyTermPassed = false;
            // A language counts as the source only when both the locale value and the name
            // match; an entry with no such language returns false. Languages must not be null
            // here.
            foreach (MultiTermEntryTerm multiTermEntryTerm in this.Languages.Where<EntryLanguage>((EntryLanguage l) => object.Equals(l.Locale, source.Locale) && l.Name == source.Name).SelectMany<EntryLanguage, EntryTerm>((EntryLanguage l) => l.Terms))
            {
                // Uses |= rather than || so that every source term is filtered and records its own
                // IsMatch, even after an earlier term has passed.
                anyTermPassed |= multiTermEntryTerm.ApplyFilter(filter, source, target);
            }
            return anyTermPassed;
        }
    }
}
