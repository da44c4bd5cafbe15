using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.MultiTerm.Core.JsonProcessor.Models;

namespace Garletor.MultiTerm.Core.JsonProcessor
{
    public class TermbaseDefinitionModel
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
        
        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// Kept as the raw JSON string, not parsed into a date.
        /// </summary>
        [JsonProperty("creationDate")]
        public string CreationDate { get; set; }

        [JsonProperty("copyright")]
        public string Copyright { get; set; }

        /// <summary>
        /// JSON "numberOfConcepts" maps to Count.
        /// </summary>
        [JsonProperty("numberOfConcepts")]
        public int Count { get; set; }

        [JsonProperty("languageIndexDetails")]
        public IEnumerable<LanguageIndexModel> LanguageIndexModels { get; set; }

        [JsonProperty("languages")]
        public IEnumerable<LanguageModel> Languages { get; set; }

        /// <summary>
        /// Each definition can hold sub-definitions, so this is the root of an attribute tree.
        /// </summary>
        [JsonProperty("attributes")]
        public IEnumerable<TermbaseFieldModel> Fields { get; set; }

        [JsonProperty("entryClasses")]
        public IEnumerable<EntryClassModel> EntryClasses { get; set; }

        [JsonProperty("history")]
        public IEnumerable<string> History { get; set; }
    }
}
