using System.Collections.Generic;
using Newtonsoft.Json;

namespace OpenAI.Provider.API.Models
{
    /// <summary>
    /// The models listing.
    /// </summary>
    public class OpenAIModelResponse
    {
        [JsonProperty("data")] public List<OpenAIModel> Data { get; set; }
    }
}
