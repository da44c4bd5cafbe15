/*
 * Maps a termbase's JSON with no logic. Its languages reuse ConceptModel.LanguageDescription, so a
 * language here reads the same keys as in a concept.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GARLETOR.ApiClientSDK.GS.Models.Terminology
{
    /// <summary>
    /// What a termbase is: its name, languages and how many concepts it holds.
    /// </summary>
    public class TermbaseDefinition
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// Kept as a string, so no date parsing happens in this class.
        /// </summary>
        [JsonProperty("creationDate")]
        public string CreationDate { get; set; }

        [JsonProperty("copyright")]
        public string Copyright { get; set; }

        /// <summary>
        /// The key numberOfConcepts maps to a property named Count.
        /// </summary>
        [JsonProperty("numberOfConcepts")]
        public int Count { get; set; }

        [JsonProperty("languages")]
        public IEnumerable<ConceptModel.LanguageDescription> Languages { get; set; }

        /// <summary>
        /// History is a plain sequence of strings with no further structure.
        /// </summary>
        [JsonProperty("history")]
        public IEnumerable<string> History { get; set; }
    }
}
