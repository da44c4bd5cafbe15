using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// A filter that results must match: its expression, or the fields it is built from.
    /// </summary>
    public class HardFilterSetting
    {
        [JsonProperty("expression", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Expression { get; set; }

        [JsonProperty("fields", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<FilterField> Fields { get; set; }
    }
}
