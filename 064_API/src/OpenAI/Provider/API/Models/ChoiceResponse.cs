using Newtonsoft.Json;

namespace OpenAI.Provider.API.Models
{
    /// <summary>
    /// One answer of a completions reply.
    /// </summary>
    public class ChoiceResponse
    {
        [JsonProperty("index")] public int Index { get; set; }
        [JsonProperty("text")] public string Text { get; set; }
        [JsonProperty("finish_reason")] public string FinishReason { get; set; }
    }
}
