/*
 * Describes one concept entry as JSON read and written with Newtonsoft.Json: an id, its entry
 * class, concept-level attributes, language sections holding terms, and a transaction history.
 * Attributes nest through their own "attributes" key, and one Field type serves concept, language
 * and term level. Each attribute value is polymorphic: FieldValueConverter reads its "type" key to
 * pick TextField, CrossReferenceField or MultimediaField. The enums carry JsonEnum names, so
 * JsonEnumConverter can map JSON strings such as "crossRef" or "modified" to members.
 */
using Newtonsoft.Json;
using Garletor.MultiTerm.Core.JsonProcessor.Serialization;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Garletor.MultiTerm.Core.JsonProcessor
{
    public class ConceptModel
    {
        /// <summary>
        /// The JsonEnum name is the string FieldValueConverter expects in a value's "type" key,
        /// compared without regard to case.
        /// </summary>
        public enum EFieldBaseType
        {
            [JsonEnum("text")]
            Text,
            [JsonEnum("crossRef")]
            CrossRef,
            [JsonEnum("multimedia")]
            Multimedia
        }

        /// <summary>
        /// JSON carries "created" or "modified"; the member names Create and Modify also read back,
        /// through JsonEnumConverter's fallback to member names.
        /// </summary>
        public enum ETransactionType
        {
            [JsonEnum("created")]
            Create,
            [JsonEnum("modified")]
            Modify
        }

        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// Typed as the base class, so only the id is bound here; keys such as name are skipped,
        /// because Newtonsoft ignores unmatched keys by default.
        /// </summary>
        [JsonProperty("entryClass")]
        public EntryClassBase EntryClass { get; set; }

        [JsonProperty("attributes")]
        public IEnumerable<Field> Fields { get; set; }

        [JsonProperty("languages")]
        public IEnumerable<IndexLanguage> Languages { get; set; }

        [JsonProperty("transactions")]
        public IEnumerable<Transaction> Transactions { get; set; }

        [JsonProperty("highlighted")]
        public string Highlighted { get; set; }

        public class EntryClassBase
        {
            [JsonProperty("id")]
            public int Id { get; set; }
        }

        /// <summary>
        /// One attribute at concept, language or term level; sub-attributes reuse this type under
        /// "attributes", so the tree can nest to any depth.
        /// </summary>
        public class Field
        {
            [JsonProperty("id")]
            public string Id { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }

            [JsonProperty("attributes")]
            public IEnumerable<Field> Fields { get; set; }

            [JsonProperty("value")]
            public FieldValueBase Value { get; set; }

            [JsonProperty("isDeleted")]
            public bool IsDeleted { get; set; }

            [JsonProperty("transactions")]
            public IEnumerable<Transaction> Transactions { get; set; }
        }

        /// <summary>
        /// Abstract, so reading goes through FieldValueConverter, which picks the concrete subclass
        /// from the "type" key of the JSON object.
        /// </summary>
        [JsonConverter(typeof(FieldValueConverter))]
        public abstract class FieldValueBase
        {
            [JsonProperty("type")]
            [JsonConverter(typeof(JsonEnumConverter<EFieldBaseType>))]
            public EFieldBaseType Type { get; protected set; }
        }

        [JsonConverter(typeof(FieldValueConverter))]
        public class TextField : FieldValueBase
        {
            [JsonProperty("value")]
            public string Text { get; set; }

            public TextField()
            {
                Type = EFieldBaseType.Text;
            }
        }

        [JsonConverter(typeof(FieldValueConverter))]
        public class CrossReferenceField : FieldValueBase
        {
            /// <summary>
            /// The "crossRef" key holds the target path, while "value" holds the shown text as a
            /// nested text-value object rather than a plain string.
            /// </summary>
            [JsonProperty("crossRef")]
            public string Path { get; set; }

            [JsonProperty("value")]
            public TextField Value { get; set; }

            public CrossReferenceField()
            {
                Type = EFieldBaseType.CrossRef;
            }
        }

        [JsonConverter(typeof(FieldValueConverter))]
        public class MultimediaField : FieldValueBase
        {
            [JsonProperty("alt")]
            public string HintText { get; set; }

            /// <summary>
            /// The "value" key holds the multimedia item's id, and "alt" maps to HintText.
            /// </summary>
            [JsonProperty("value")]
            public string MultimediaId { get; set; }

            public MultimediaField()
            {
                Type = EFieldBaseType.Multimedia;
            }
        }

        /// <summary>
        /// JSON "text" maps to Value; "updatedTerm" is a separate key read alongside it.
        /// </summary>
        public class Term
        {
            [JsonProperty("id")]
            public string Id { get; set; }

            [JsonProperty("attributes")]
            public IEnumerable<Field> Fields { get; set; }

            [JsonProperty("transactions")]
            public IEnumerable<Transaction> Transactions { get; set; }

            [JsonProperty("text")]
            public string Value { get; set; }

            [JsonProperty("updatedTerm")]
            public string UpdatedTerm { get; set; }

            [JsonProperty("isDeleted")]
            public bool IsDeleted { get; set; }
        }

        public class IndexLanguage
        {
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
            [JsonProperty("code")]
            public string Abreviation { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }

            [JsonProperty("id")]
            public string Id { get; set; }

            [JsonProperty("isRtl")]
            public bool IsRtl { get; set; }
        }

        /// <summary>
        /// Username comes from the top-level "username" key and TransactionDetails.UserName from
        /// "details.user"; the two are bound independently.
        /// </summary>
        public class Transaction
        {
            [JsonProperty("id")]
            public string Id { get; set; }

            [JsonProperty("dateTime")]
            public DateTime DateTime { get; set; }

            [JsonProperty("username")]
            public string Username { get; set; }

            [JsonProperty("details")]
            public TransactionDetails Details { get; set; }
        }

        public class TransactionDetails
        {
            [JsonProperty("user")]
            public string UserName { get; set; }

            [JsonProperty("type")]
            [JsonConverter(typeof(JsonEnumConverter<ETransactionType>))]
            public ETransactionType Type { get; set; }
        }
    }
}
