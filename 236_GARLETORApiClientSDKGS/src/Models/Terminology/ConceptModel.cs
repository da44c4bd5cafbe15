/*
 * Maps a concept's JSON onto nested classes through Newtonsoft attributes. A language holds terms
 * and fields, a term holds fields, and a field holds child fields, so fields form a tree of any
 * depth. Transactions appear on the concept itself, on fields and on terms. Each field value is
 * read through FieldValueBase, whose converter picks the concrete class.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

using GARLETOR.ApiClientSDK.GS.Models.Terminology.Enums;

namespace GARLETOR.ApiClientSDK.GS.Models.Terminology
{
    /// <summary>
    /// A termbase concept (entry): its entry class, fields, languages with their terms, and the
    /// transactions that made and changed it.
    /// </summary>
    public class ConceptModel
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("entryClass")]
        public EntryClassBase EntryClass { get; set; }

        /// <summary>
        /// The JSON key is attributes while the property is named Fields. The nested Field, Term
        /// and IndexLanguage classes use the same mapping.
        /// </summary>
        [JsonProperty("attributes")]
        public IEnumerable<Field> Fields { get; set; }

        [JsonProperty("languages")]
        public IEnumerable<IndexLanguage> Languages { get; set; }

        [JsonProperty("transactions")]
        public IEnumerable<Transaction> Transactions { get; set; }

        [JsonProperty("highlighted")]
        public string Highlighted { get; set; }

        /// <summary>
        /// Only the entry class id is read. The key id maps to an int here, while the concept's own
        /// Id is a string.
        /// </summary>
        public class EntryClassBase
        {
            [JsonProperty("id")]
            public int Id { get; set; }
        }

        public class Field
        {
            [JsonProperty("id")]
            public string Id { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }

            /// <summary>
            /// Child fields reuse the Field class, so the model puts no limit on nesting depth.
            /// </summary>
            [JsonProperty("attributes")]
            public IEnumerable<Field> Fields { get; set; }

            /// <summary>
            /// FieldValueBase is abstract, so reading depends on the converter attribute on that
            /// class to build a concrete subclass.
            /// </summary>
            [JsonProperty("value")]
            public FieldValueBase Value { get; set; }

            [JsonProperty("isDeleted")]
            public bool IsDeleted { get; set; }

            [JsonProperty("transactions")]
            public IEnumerable<Transaction> Transactions { get; set; }
        }

        public class Term
        {
            [JsonProperty("id")]
            public string Id { get; set; }

            [JsonProperty("attributes")]
            public IEnumerable<Field> Fields { get; set; }

            [JsonProperty("transactions")]
            public IEnumerable<Transaction> Transactions { get; set; }

            /// <summary>
            /// The JSON key text maps to a property named Value.
            /// </summary>
            [JsonProperty("text")]
            public string Value { get; set; }

            [JsonProperty("isDeleted")]
            public bool IsDeleted { get; set; }
        }

        public class IndexLanguage
        {
            /// <summary>
            /// The language object is read into LanguageDescription under the property name
            /// Details.
            /// </summary>
            [JsonProperty("language")]
            public LanguageDescription Details { get; set; }

            [JsonProperty("isDeleted")]
            public bool IsDeleted { get; set; }

            [JsonProperty("terms")]
            public IEnumerable<Term> Terms { get; set; }

            [JsonProperty("attributes")]
            public IEnumerable<Field> Fields { get; set; }
        }

        public class LanguageDescription
        {
            /// <summary>
            /// The JSON key code maps to a property spelled Abreviation. Renaming the property
            /// keeps the key, but changing the attribute breaks reading.
            /// </summary>
            [JsonProperty("code")]
            public string Abreviation { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }

            [JsonProperty("id")]
            public string Id { get; set; }

            [JsonProperty("isRtl")]
            public bool IsRtl { get; set; }
        }

        public class Transaction
        {
            [JsonProperty("id")]
            public string Id { get; set; }

            [JsonProperty("dateTime")]
            public DateTime DateTime { get; set; }

            /// <summary>
            /// This is read from the key username, while TransactionDetails reads a separate user
            /// key into UserName.
            /// </summary>
            [JsonProperty("username")]
            public string Username { get; set; }

            [JsonProperty("details")]
            public TransactionDetails Details { get; set; }
        }

        public class TransactionDetails
        {
            [JsonProperty("user")]
            public string UserName { get; set; }

            /// <summary>
            /// No converter attribute is set here, so the serializer's default enum handling reads
            /// this value.
            /// </summary>
            [JsonProperty("type")]
            public ETransactionType Type { get; set; }
        }
    }
}
