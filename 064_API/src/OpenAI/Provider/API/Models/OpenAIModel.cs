using Newtonsoft.Json;

namespace OpenAI.Provider.API.Models
{
    /// <summary>
    /// A model the service offers.
    /// </summary>
    public class OpenAIModel
    {
        [JsonProperty("id")] public string Id { get; set; }
        [JsonProperty("object")] public string Object { get; set; }
        [JsonProperty("created")] public long Created { get; set; }
        [JsonProperty("owned_by")] public string OwnedBy { get; set; }
    }
}
