/*
 * Newtonsoft.Json shapes for term lookup results and termbases. A SourceTerm wraps a Term with
 * offsets in the searched text, and a Term can carry attribute fields and synonyms. LCTermbase
 * describes one termbase with its languages and permissions.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.LanguageCloud.TerminologyProvider.Integration.Sharing;
using Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology
{
    public class SourceTerm
    {
        [JsonProperty(PropertyName = "termDocument")]
        public Term Term { get; set; }

        /// <summary>
        /// Start and end offsets are separate lists, so a caller pairs them by index to rebuild
        /// each matched span.
        /// </summary>
        [JsonProperty(PropertyName = "startOffsets")]
        public List<int> StartOffsets { get; set; }

        [JsonProperty(PropertyName = "endOffsets")]
        public List<int> EndOffsets { get; set; }
    }

    public class Term
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "conceptId")]
        public string ConceptId { get; set; }

        [JsonProperty(PropertyName = "languageId")]
        public string LanguageId { get; set; }

        [JsonProperty(PropertyName = "status")]
        public string Status { get; set; }

        /// <summary>
        /// Score and TermText are public fields rather than properties, and Newtonsoft binds them
        /// the same way through the attribute.
        /// </summary>
        [JsonProperty(PropertyName = "score")]
        public float Score;

        [JsonProperty(PropertyName = "termbaseId")]
        public string TermbaseId { get; set; }

        [JsonProperty(PropertyName = "termText")]
        public string TermText;

        /// <summary>
        /// Starts as an empty list, so it is non-null when the JSON has no "attributes" key.
        /// </summary>
        [JsonProperty(PropertyName = "attributes")]
        public List<Field> Fields { get; set; } = new List<Field>();

        /// <summary>
        /// Synonyms are grouped under string keys, and each value is a list of full Term objects
        /// that can nest further synonyms.
        /// </summary>
        [JsonProperty(PropertyName = "synonyms")]
        public Dictionary<string, List<Term>> Synonyms { get; set; }
    }

    public class LCTermbase
    {
        [JsonProperty(PropertyName = "languages")]
        public List<string> Languages;

        [JsonProperty(PropertyName = "copyright")]
        public string Copyright { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// The tenant id is read from the JSON "accountId" key.
        /// </summary>
        [JsonProperty(PropertyName = "accountId")]
        public string TenantId { get; set; }

        [JsonProperty(PropertyName = "permissions")]
        [JsonConverter(typeof(TermbasePermissionsConverter))]
        public List<TermbasePermission> Permissions { get; set; }
    }
}
