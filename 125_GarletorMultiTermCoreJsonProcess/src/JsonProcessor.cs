/*
 * Deserializes the text into a ConceptModel, then maps it top-down with small converters that call
 * each other: the concept's fields, languages and transactions; each language's fields and terms;
 * each field's and term's own fields and transactions. Every collection converter turns null into
 * an empty sequence. The results are lazy Select projections, so an element is converted, and a
 * bad multimedia id or missing Details throws, only when the entity enumerates that sequence,
 * which may be after GetEntryEntity returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.MultiTerm.Core.Entities;
using Newtonsoft.Json;

namespace Garletor.MultiTerm.Core.JsonProcessor
{
    /// <summary>
    /// Reads an entry edited as JSON (the concept model the entry editor writes) into the entry entity that is
    /// turned into entry XML for the server.
    /// </summary>
    public static class JsonProcessor
    {
        /// <summary>
        /// The concept id must parse as an int; a missing entry class becomes 0 and missing lists become empty.
        /// </summary>
        public static EntryEntity GetEntryEntity(string json)
        {
            var concept = JsonConvert.DeserializeObject<ConceptModel>(json);
            // A null or non-numeric concept id makes int.Parse throw, so the id must be numeric
            // text, e.g. "42" gives 42.
            return new EntryEntity(int.Parse(concept.Id), ConvertFields(concept.Fields), ConvertLanguages(concept.Languages), ConvertTransactions(concept.Transactions))
            {
                EntryClass = concept.EntryClass?.Id ?? 0,
            };
        }

        private static IEnumerable<EntryFieldEntity> ConvertFields(IEnumerable<ConceptModel.Field> fields)
        {
            // Nesting ends where a field's Fields list is null, since ConvertField calls back here
            // for its children and gets an empty sequence.
            return fields == null ? Enumerable.Empty<EntryFieldEntity>() : fields.Select(ConvertField);
        }

        /// <summary>
        /// A multimedia value keeps its id (a decimal integer) and its hint text as the value; a text value its text.
        /// </summary>
        private static EntryFieldEntity ConvertField(ConceptModel.Field field)
        {
            var entity = new EntryFieldEntity(ConvertFields(field.Fields), ConvertTransactions(field.Transactions))
            {
                Name = field.Name,
                IsDeleted = field.IsDeleted
            };
            // A value of neither kind, or none, leaves Value and MultimediaId unset.
            if (field.Value is ConceptModel.MultimediaField multimedia)
            {
                // Parses with the current culture, allowing only a sign, digits and surrounding
                // spaces: "17" gives 17, "17a" throws.
                entity.MultimediaId = int.Parse(multimedia.MultimediaId);
                entity.Value = multimedia.HintText;
            }
            else if (field.Value is ConceptModel.TextField text)
            {
                entity.Value = text.Text;
            }
            return entity;
        }

        private static IEnumerable<EntryTransactionEntity> ConvertTransactions(IEnumerable<ConceptModel.Transaction> transactions)
        {
            return transactions == null ? Enumerable.Empty<EntryTransactionEntity>() : transactions.Select(ConvertTransaction);
        }

        private static EntryTransactionEntity ConvertTransaction(ConceptModel.Transaction transaction)
        {
            // Only Create maps to Origination; every other type becomes Modification. Details must
            // not be null.
            return new EntryTransactionEntity
            {
                Name = transaction.Username,
                Date = transaction.DateTime,
                Type = transaction.Details.Type == ConceptModel.ETransactionType.Create ? TransactionType.Origination : TransactionType.Modification
            };
        }

        private static IEnumerable<EntryIndexEntity> ConvertLanguages(IEnumerable<ConceptModel.IndexLanguage> languages)
        {
            return languages == null ? Enumerable.Empty<EntryIndexEntity>() : languages.Select(ConvertLanguage);
        }

        private static EntryIndexEntity ConvertLanguage(ConceptModel.IndexLanguage language)
        {
            // Details must not be null here either; the last constructor argument is false for
            // every language read from JSON.
            return new EntryIndexEntity(language.Details.Name, language.Details.Abreviation, ConvertFields(language.Fields), ConvertTerms(language.Terms), false)
            {
                IsDeleted = language.IsDeleted
            };
        }

        private static IEnumerable<EntryTermEntity> ConvertTerms(IEnumerable<ConceptModel.Term> terms)
        {
            return terms == null ? Enumerable.Empty<EntryTermEntity>() : terms.Select(ConvertTerm);
        }

        private static EntryTermEntity ConvertTerm(ConceptModel.Term term)
        {
            return new EntryTermEntity(term.Value, ConvertFields(term.Fields), ConvertTransactions(term.Transactions))
            {
                IsDeleted = term.IsDeleted,
                UpdatedTerm = term.UpdatedTerm
            };
        }
    }
}
