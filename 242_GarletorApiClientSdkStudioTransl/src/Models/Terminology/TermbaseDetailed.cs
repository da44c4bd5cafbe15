/*
 * Holds the full termbase description exchanged as JSON: languages, concept count, template
 * fields, permissions, concept templates and an Error entry. TermbaseTemplate is reached through
 * Definition and wraps the attribute field list.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology {
    public class TermbaseDetailed {
        [JsonProperty (PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty (PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty (PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty (PropertyName = "copyright")]
        public string Copyright { get; set; }

        [JsonProperty (PropertyName = "languages")]
        public List<BasicLanguage> Languages { get; set; }

        /// <summary>
        /// Typed as long, so concept counts beyond the int range still deserialize.
        /// </summary>
        [JsonProperty (PropertyName = "numberOfConcepts")]
        public long NumberOfConcepts { get; set; }

        [JsonProperty (PropertyName = "definition")]
        public TermbaseTemplate Definition { get; set; }

        [JsonProperty (PropertyName = "permissions")]
        public List<string> Permissions { get; set; }

        [JsonProperty (PropertyName = "error")]
        public Error Error { get; set; }

        [JsonProperty (PropertyName = "conceptTemplates")]
        public List<ConceptTemplate> ConceptTemplates { get; set; }
    }

    public class TermbaseTemplate {
        /// <summary>
        /// Fields is a public field, not a property; Newtonsoft.Json reads and writes it by its
        /// JSON name just the same.
        /// </summary>
        [JsonProperty (PropertyName = "fields")]
        public List<BasicAttribute> Fields;
    }
}
