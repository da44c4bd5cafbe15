using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// A filter: its expression (or the fields it is built from), its name and the penalty a result that matches it gets.
    /// </summary>
    public class Filter
    {
        [JsonProperty("expression", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Expression { get; set; }

        [JsonProperty("fields", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<FilterField> Fields { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("penalty", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Penalty { get; set; }
    }
}
