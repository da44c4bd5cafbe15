using Newtonsoft.Json;

namespace GARLETOR.ApiClientSDK.GS.Models.Terminology
{
    /// <summary>
    /// The catalog objects (filter, layout, input model) a user has chosen for a termbase.
    /// </summary>
    public class ActiveCatalogObjects
    {
        [JsonProperty("filterId")]
        public int FilterId { get; set; }

        [JsonProperty("layoutId")]
        public int LayoutId { get; set; }

        [JsonProperty("inputModelId")]
        public int InputModelId { get; set; }
    }
}
